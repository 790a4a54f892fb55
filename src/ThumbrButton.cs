/*
 * Shows the button at its preset position while enabled and hides it while a web page is open; if
 * a movie is playing, it waits for the movie to end before showing the button.
 */
using UnityEngine;

public class ThumbrButton : MonoBehaviour 
{
    public Thumbr.Position position;
    
    void OnEnable()
    {
        if (!Thumbr.active) return;

        WebPage.OnOpen  += Thumbr.HideButton;
        WebPage.OnClose += ShowButton;

        if (!AVPlayerManager.playingMovie) ShowButton();
        else AVPlayerManager.movieEnded += ShowButton;
    }

    void OnDisable()
    {
        if (!Thumbr.active) return;

        WebPage.OnOpen  -= Thumbr.HideButton;
        WebPage.OnClose -= ShowButton;
        // Removing a handler that was never added has no effect, so this line covers both branches
        // of OnEnable.
        AVPlayerManager.movieEnded -= ShowButton;

        // Hide Thumbr (if has)
        Thumbr.HideButton();
    }

    void ShowButton()
    {
        Thumbr.ShowButton(position);
    }
}
