using UnityEngine;
using System.Runtime.InteropServices;

/// <summary>
/// Millennial plugin which exposes iOS native interop functions.
/// This class utilizes the <code>DllImport</code> attribute to import the external plugin code.
/// </summary>
public class MillennialPlugin {

	/// <summary>
	/// Init the Millennial plugin.  This will pass along the current screen resolution, scale factor and set up the general Millennial object delegates.
	/// </summary>
	/// <param name="screenWidth"> The width of the current screen.</param>
	/// <param name="screenHeight"> The height of the current screen.</param>	
	[DllImport ("__Internal")]	private static extern void _InitMillennial(float screenWidth, float screenHeight);

	/// <summary>
	/// Loads an ad using the AdView format
	/// </summary>
	/// <param name="apid"> The ADF PLACEMENT ID to use.</param>
	/// <param name="x"> The desired x origin of the ad in pixels.</param>
	/// <param name="y"> The desired y origin of the ad in pixels.</param>
	/// <param name="showWhenLoad"> A flag indicating whether or not to display th ad upon load success.</param>		
	[DllImport ("__Internal")]	private static extern void _LoadAdView(string apid, float x, float y, bool showWhenLoad);

	/// <summary>
	/// Loads an ad using the Interstitial format
	/// </summary>
	/// <param name="apid"> The ADF PLACEMENT ID to use.</param>
	/// <param name="showWhenLoad"> A flag indicating whether or not to display th ad upon load success.</param>
	[DllImport ("__Internal")]	private static extern void _LoadInterstitial(string apid, bool showWhenLoad);

	/// <summary>
	/// Asks Millennial show a banner or square ad.
	/// </summary>	
	[DllImport ("__Internal")]	private static extern bool _ShowAdView();

	
	/// <summary>
	/// Asks Millennial show a Interstetial ad.
	/// </summary>
	[DllImport ("__Internal")]	private static extern bool _ShowInterstetial();

	/// <summary>
	/// Request the Ad Plugin to clean and remove the AD view from the iPhone
	/// </summary>		
	[DllImport ("__Internal")]	private static extern void _HideAdView();
	
	/// <summary>
	/// Request the Ad Plugin to clean and remove the AD view from your visible view
	/// </summary>		
	[DllImport ("__Internal")]	private static extern void _RemoveAdView();
	
	// Get the current Ad View Width
	[DllImport ("__Internal")]	private static extern float _GetAdViewWidth();
	
	// Get the current Ad View height
	[DllImport ("__Internal")]	private static extern float _GetAdViewHeight();

	/// <summary>
	/// Init the Millennial Plugin.  This calls the native code for this feature.
	/// </summary>
	public static void Init() {
		//Only works for non-editor builds
		if(Application.platform != RuntimePlatform.IPhonePlayer)
			return;
		
		// Passes the screen size in pixels; on other platforms this method and the ones below do
		// nothing and return defaults.
		_InitMillennial(Screen.width, Screen.height);
	}
	
	
	/// <summary>
	/// Loads an ad using the AdView format.  This calls the native code for this feature.
	/// </summary>
	/// <param name="apid"> The ADF PLACEMENT ID to use.</param>
	/// <param name="x"> The desired x origin of the ad in pixels.</param>
	/// <param name="y"> The desired y origin of the ad in pixels.</param>
	/// <param name="showWhenLoad"> A flag indicating whether or not to display th ad upon load success.</param>	
	public static void LoadAdView(string apid, float x, float y, bool showWhenLoad) {
		//Only works for non-editor builds
		if(Application.platform != RuntimePlatform.IPhonePlayer)
			return;
		
		// x and y are pixel offsets in the same units as the screen size passed to Init.
		_LoadAdView(apid, x, y, showWhenLoad);
	}

	/// <summary>
	/// Loads an ad using the Interstitial format.  This calls the native code for this feature.
	/// </summary>
	/// <param name="apid"> The ADF PLACEMENT ID to use.</param>
	/// <param name="showWhenLoad"> A flag indicating whether or not to display th ad upon load success.</param>	
	public static void LoadInterstitial(string apid, bool showWhenLoad) {
		//Only works for non-editor builds
		if(Application.platform != RuntimePlatform.IPhonePlayer)
			return;
		
		// When showWhenLoad is false the ad is only fetched, and ShowInterstetial must be called
		// later to display it.
		_LoadInterstitial(apid, showWhenLoad);
	}

	/// <summary>
	/// Asks Millennial show a banner or square ad.  This calls the native code for this feature.
	/// </summary>
	public static bool ShowAdView() {
		//Only works for non-editor builds
		if(Application.platform != RuntimePlatform.IPhonePlayer)
			return false;

		// Returns false off iOS, so callers cannot tell an unsupported platform apart from a
		// native failure to show.
		return _ShowAdView();
	}

	/// <summary>
	/// Asks Millennial show an Interstetial ad.  This calls the native code for this feature.
	/// </summary>
	public static bool ShowInterstetial() {
		//Only works for non-editor builds
		if(Application.platform != RuntimePlatform.IPhonePlayer)
			return false;

		// Stores the native result in the shared flag, so a failed show clears any earlier true
		// value.
		MillennialManager.showingInterstetial = _ShowInterstetial();
		return MillennialManager.showingInterstetial;
	}

	/// <summary>
	/// Request the Ad Plugin to clean and remove the AD view from your visible view.  This calls the native code for this feature.
	/// </summary>	
	public static void RemoveAdView() {
		//Only works for non-editor builds
		if(Application.platform != RuntimePlatform.IPhonePlayer)
			return;

		// Unlike HideAdView, this removes the view, so showing a banner again needs a fresh
		// LoadAdView.
		_RemoveAdView();
	}
	
	/// <summary>
	/// Request the Ad Plugin to hide the AD view (but not remove), allowing you to re-show it later.  This calls the native code for this feature.
	/// </summary>	
	public static void HideAdView() {
		//Only works for non-editor builds
		if(Application.platform != RuntimePlatform.IPhonePlayer)
			return;
		
		// Only hides the view; it stays loaded, so ShowAdView can display it again without a new
		// load.
		_HideAdView();
	}
	
	/// <summary>
	/// Gets the size of the current AdView if one is loaded.  This calls the native code for this feature.
	/// </summary>			
	public static Vector2 GetAdViewSize() {
		//Only works for non-editor builds
		if(Application.platform != RuntimePlatform.IPhonePlayer)
			return Vector2.zero;
		
		// Width and height come from two separate native calls, so both reflect the view only if
		// nothing changes it between them.
		float width = _GetAdViewWidth();
		float height = _GetAdViewHeight();
		
		// Returns Vector2.zero off iOS, which callers should treat as no banner space to reserve.
		return new Vector2(width, height);
	}
}
