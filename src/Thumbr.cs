/*
 * Static front for the plugin's button and portal calls. Start destroys the object unless the
 * _ANDROID define check passes. Otherwise it sets active, initializes the plugin and caches the
 * button and window sizes that ShowButton(Position) uses to place the button.
 */
using UnityEngine;

public class Thumbr : MonoBehaviour 
{
    public static Vector2 buttonSize;
    public static Vector2 windowSize;
    
    private static Vector2 buttonPosition;
    /// <summary>
    /// Read by the button components, which do nothing while it is false.
    /// </summary>
    public static bool active = false;

    public enum Position
    {
        TopRight,
        TopRight2
    };

    void Start ()
    {
        if (!Defines.CheckDefine(DefineName._ANDROID))
        {
            Destroy (gameObject);
            return;
        }

        active = true;

        ThumbrPlugin.Initialize();
        buttonSize = new Vector2(ThumbrPlugin.GetButtonWidth(), ThumbrPlugin.GetButtonHeight());
        // x holds the plugin's window width and y its height.
        windowSize = new Vector2(ThumbrPlugin.GetWindowWidth(), ThumbrPlugin.GetWindowHeight());
    }

    // Show button with predefined position.
    public static void ShowButton(Position position)
    {
        // Both presets right-align the button; TopRight sits one button height down and TopRight2
        // two. E.g. a window width of 1280 and a 100x80 button give (1180, 80) and (1180, 160).
        // Both sizes stay zero until Start has run.
        Vector2 vector = Vector2.zero;
        switch(position)
        {
            case Position.TopRight:
                vector = new Vector2(windowSize.x - buttonSize.x, buttonSize.y);
                break;
            case Position.TopRight2:
                vector = new Vector2(windowSize.x - buttonSize.x, buttonSize.y*2f);
                break;
        }

        ShowButton(vector.x, vector.y);
    }

    // Show button with custom position in Screen.width and Screen.height.
    public static void ShowButton (float x, float y)
    {
	    ThumbrPlugin.PlaceButtonViewForLocation (x, y);
    }
	
    // Hide button
    public static void HideButton()
    {
        ThumbrPlugin.RemoveButtonView();
    }

    // Get button width.
	public static float GetButtonWidth()
	{
		return ThumbrPlugin.GetButtonWidth();
	}

	// Get button height.
	public static float GetButtonHeight()
	{
		return ThumbrPlugin.GetButtonHeight();
	}
    
    // Start ThumbrPortal.
    public static void StartPortal()
    {
        ThumbrPlugin.StartThumbrPortal();
    }
    
    // Stopping ThumbrPortal.
    public static void StopPortal()
    {
        ThumbrPlugin.StopThumbrPortal();
    }
}
