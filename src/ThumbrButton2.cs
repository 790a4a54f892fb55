/*
 * Only hides the button when disabled, and only if the plugin is active.
 */
using UnityEngine;

public class ThumbrButton2 : MonoBehaviour 
{
    void OnEnable()
    {
        if (!Thumbr.active) return;
    }

    void OnDisable()
    {
        if (!Thumbr.active) return;

        // Hide Thumbr (if has)
        Thumbr.HideButton();
    }
}
