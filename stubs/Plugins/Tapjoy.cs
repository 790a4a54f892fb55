// Stand-in for the Tapjoy ad network's Java side (com.tapjoy.TapjoyLog, com.tapjoy.TapjoyConnect) and Unity's com.unity3d.player.UnityPlayer, reached through AndroidJavaClass/AndroidJavaObject.
using System;

namespace com.tapjoy
{
	public class TapjoyLog
	{
		public static bool loggingEnabled;

		public static void enableLogging(bool enable)
		{
			loggingEnabled = enable;
		}
	}

	// Every request is answered at once: its didReceive... is true from then on; no request fails.
	public class TapjoyConnect
	{
		static TapjoyConnect instance;

		string userId;
		string bannerSize = "";
		int bannerX, bannerY;
		int featuredAppDisplayCount;
		int points;
		bool tapPointsReceived, spendReceived, awardReceived, featuredAppReceived, displayAdReceived;

		public static void requestTapjoyConnect(object context, string applicationId, string secretKey)
		{
			// No server is contacted; the application ID is only printed and the secret key is
			// ignored.
			instance = new TapjoyConnect();
			Console.WriteLine("[ads] connected " + applicationId);
		}

		public static TapjoyConnect getTapjoyConnectInstance()
		{
			return instance;
		}

		public void setUserID(string id)
		{
			userId = id;
		}

		public void actionComplete(string actionId)
		{
			Console.WriteLine("[ads] action complete " + actionId);
		}

		public void initVideoAd()
		{
			Console.WriteLine("[ads] video ads ready");
		}

		public void showOffers()
		{
			Console.WriteLine("[ads] offers shown for user " + userId);
		}

		public void getFeaturedApp()
		{
			featuredAppReceived = true;
		}

		public void setFeaturedAppDisplayCount(int count)
		{
			featuredAppDisplayCount = count;
		}

		public void showFeaturedAppFullScreenAd()
		{
			Console.WriteLine("[ads] featured app shown");
		}

		public void getTapPoints()
		{
			// The flag is set at once with no server request, and the total is only this object's
			// local count, which starts at zero.
			tapPointsReceived = true;
		}

		public int getTapPointsTotal()
		{
			return points;
		}

		public void spendTapPoints(int amount)
		{
			points -= amount;
			spendReceived = true;
			Console.WriteLine("[ads] spent " + amount + " points, balance " + points);
		}

		public void awardTapPoints(int amount)
		{
			points += amount;
			awardReceived = true;
			Console.WriteLine("[ads] awarded " + amount + " points, balance " + points);
		}

		public void setBannerAdSize(string size)
		{
			bannerSize = size;
		}

		public void setBannerAdPosition(int x, int y)
		{
			bannerX = x;
			bannerY = y;
			Console.WriteLine("[ads] banner moved to (" + x + ", " + y + ")");
		}

		public void getDisplayAd()
		{
			displayAdReceived = true;
		}

		public void showBannerAd()
		{
			Console.WriteLine("[ads] banner " + bannerSize + " shown at (" + bannerX + ", " + bannerY + ")");
		}

		public void hideBanner()
		{
			Console.WriteLine("[ads] banner hidden");
		}

		public bool didReceiveGetTapPointsData() { return tapPointsReceived; }
		public bool didReceiveGetTapPointsDataFail() { return false; }
		public bool didReceiveSpendTapPointsData() { return spendReceived; }
		public bool didReceiveSpendTapPointsDataFail() { return false; }
		public bool didReceiveAwardTapPointsData() { return awardReceived; }
		public bool didReceiveAwardTapPointsDataFail() { return false; }
		public bool didReceiveFeaturedAppData() { return featuredAppReceived; }
		public bool didReceiveFeaturedAppDataFail() { return false; }
		public bool didReceiveDisplayAdData() { return displayAdReceived; }
		public bool didReceiveDisplayAdDataFail() { return false; }
	}
}

namespace com.unity3d.player
{
	public class UnityPlayer
	{
		public static readonly object currentActivity = new UnityPlayer();
	}
}
