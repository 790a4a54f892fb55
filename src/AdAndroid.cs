/*
 * Android implementation of IAdInterface that forwards every ad, offer and tap-point call to the
 * Java TapjoyConnect classes through AndroidJavaClass and AndroidJavaObject. getInstance creates
 * one shared instance the first time it is called and returns it after that. init must run first.
 * It fetches Unity's current activity, requests the connection, and caches the connect instance in
 * tapjoyConnectInstance. Every other forwarding method calls through that cached object, so any
 * call made before init throws a NullReferenceException. The Get...DataStatus methods let a caller
 * poll the outcome of a request by reading a pair of Java boolean flags.
 */
using UnityEngine;

internal class AdAndroid : IAdInterface
{
	/// <summary>
	/// Null until the first getInstance call; after that the same object is returned every time.
	/// </summary>
	static AdAndroid mInstance;

	public AndroidJavaClass tapjoyConnect;
	public AndroidJavaObject tapjoyConnectInstance;
	public AndroidJavaObject currentActivity;
	
	/// <summary>
	/// The constructor is private, so getInstance is the only way to obtain an instance.
	/// </summary>
	AdAndroid ()
	{
	}
	
	public static IAdInterface getInstance ()
	{
		if (mInstance == null) {
			mInstance = new AdAndroid ();
		}
		return mInstance;
	}
	
	public void init (string applicationId, string secretKey, string affl)
	{
		AndroidJavaClass tapjoyLog = new AndroidJavaClass ("com.tapjoy.TapjoyLog");
		// Logging is switched on again each time init is called.
		tapjoyLog.CallStatic ("enableLogging", true);
		
		AndroidJavaClass player = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		// This is the Unity player's activity; it is the context handed to requestTapjoyConnect
		// below.
		currentActivity = player.GetStatic<AndroidJavaObject> ("currentActivity");
		
		//TapjoyConnect obtain class and instance
		tapjoyConnect = new AndroidJavaClass("com.tapjoy.TapjoyConnect");

		// Only applicationId and secretKey are passed on here; the affl argument is not used.
		tapjoyConnect.CallStatic ("requestTapjoyConnect", currentActivity, applicationId, secretKey);

		// The connect instance is read only after the connect request; all later calls go through
		// this cached object.
		tapjoyConnectInstance = tapjoyConnect.CallStatic<AndroidJavaObject>("getTapjoyConnectInstance");
	}

	public void SetBannerAdSize (string size)
	{
		tapjoyConnectInstance.Call ("setBannerAdSize", size);
	}

	public void ActionComplete (string actionID)
	{
		tapjoyConnectInstance.Call ("actionComplete", actionID);
	}

	public void SetUserID (string userID)
	{
		tapjoyConnectInstance.Call ("setUserID", userID);
	}
	
	public void ShowOffers ()
	{
		tapjoyConnectInstance.Call ("showOffers");
	}

	public void GetFeaturedApp ()
	{
		tapjoyConnectInstance.Call ("getFeaturedApp");
	}

	public void SetFeaturedAppDisplayCount (int displayCount)
	{
		tapjoyConnectInstance.Call ("setFeaturedAppDisplayCount", displayCount);
	}

	public void ShowFeaturedAppFullScreenAd ()
	{
		tapjoyConnectInstance.Call ("showFeaturedAppFullScreenAd");
	}

	public void ShowDefaultEarnedCurrencyAlert ()
	{

	}

	public void GetTapPoints ()
	{
		tapjoyConnectInstance.Call ("getTapPoints");
	}

	public void SpendTapPoints (int points)
	{
		tapjoyConnectInstance.Call ("spendTapPoints", points);
	}

	public void AwardTapPoints (int points)
	{
		tapjoyConnectInstance.Call ("awardTapPoints", points);			
	}

	public TapjoyStatus GetFeaturedAppDataStatus ()
	{
		// The success flag is checked first. If both flags are false, the result stays UPDATING.
		// If the success flag is true, the result is DONE even when the fail flag is also true.
		// The four status getters below follow the same pattern, each with its own flag pair.
		TapjoyStatus status = TapjoyStatus.TJC_STATUS_UPDATING;
		
		if (tapjoyConnectInstance.Call<bool>("didReceiveFeaturedAppData")) {
			status = TapjoyStatus.TJC_STATUS_DONE;
		} else if (tapjoyConnectInstance.Call<bool>("didReceiveFeaturedAppDataFail")) {
			status = TapjoyStatus.TJC_STATUS_ERROR;
		}

		return status;
	}

	public TapjoyStatus GetTapPointsDataStatus ()
	{
		TapjoyStatus status = TapjoyStatus.TJC_STATUS_UPDATING;

		if (tapjoyConnectInstance.Call<bool>("didReceiveGetTapPointsData")) {
			status = TapjoyStatus.TJC_STATUS_DONE;
		} else if (tapjoyConnectInstance.Call<bool>("didReceiveGetTapPointsDataFail")) {
			status = TapjoyStatus.TJC_STATUS_ERROR;
		}

		return status;
	}

	public TapjoyStatus GetSpendTapPointsDataStatus ()
	{
		TapjoyStatus status = TapjoyStatus.TJC_STATUS_UPDATING;

		if (tapjoyConnectInstance.Call<bool>("didReceiveSpendTapPointsData")) {
			status = TapjoyStatus.TJC_STATUS_DONE;
		} else if (tapjoyConnectInstance.Call<bool>("didReceiveSpendTapPointsDataFail")) {
			status = TapjoyStatus.TJC_STATUS_ERROR;
		}

		return status;
	}

	public TapjoyStatus GetAwardTapPointsDataStatus ()
	{
		TapjoyStatus status = TapjoyStatus.TJC_STATUS_UPDATING;

		if (tapjoyConnectInstance.Call<bool>("didReceiveAwardTapPointsData")) {
			status = TapjoyStatus.TJC_STATUS_DONE;
		} else if (tapjoyConnectInstance.Call<bool>("didReceiveAwardTapPointsDataFail")) {
			status = TapjoyStatus.TJC_STATUS_ERROR;
		}

		return status;
	}

	public TapjoyStatus GetDisplayAdDataStatus ()
	{
		TapjoyStatus status = TapjoyStatus.TJC_STATUS_UPDATING;

		if (tapjoyConnectInstance.Call<bool>("didReceiveDisplayAdData")) {
			status = TapjoyStatus.TJC_STATUS_DONE;
		} else if (tapjoyConnectInstance.Call<bool>("didReceiveDisplayAdDataFail")) {
			status = TapjoyStatus.TJC_STATUS_ERROR;
		}

		return status;
	}

	public int QueryTapPoints ()
	{
		// Returns the integer total straight from the Java side, with no conversion.
		return tapjoyConnectInstance.Call<int>("getTapPointsTotal");
	}
	public int GetEarnedCurrencyStatus ()
	{
		return 0;
	}
	
	public void GetDisplayAd ()
	{
		tapjoyConnectInstance.Call ("getDisplayAd");
	}

	public void RefreshDisplayAd ()
	{
		// Refreshing the ad calls the Java showBannerAd method.
		tapjoyConnectInstance.Call ("showBannerAd");
	}

	public void MoveDisplayAd (int x, int y)
	{
		// The position is passed as two ints to setBannerAdPosition.
		tapjoyConnectInstance.Call ("setBannerAdPosition", x, y);
	}

	public void SetUserDefinedColorWithIntValue (int color)
	{

	}

	public void SetTransitionEffect (int transition)
	{
		
	}

	public void InitVideoAd ()
	{
		tapjoyConnectInstance.Call ("initVideoAd");
	}

	public void DestroyAdBanner ()
	{
		// Destroying the banner calls the Java hideBanner method.
		tapjoyConnectInstance.Call ("hideBanner");
	}

}
