/*
 * Opens the pause menu when the app is suspended, unless the game is already paused.
 */
using UnityEngine;

public class LifeCycleManager : MonoBehaviour {
    public PauseControl pauseControl;

    public void OnApplicationPause(bool pause) {
        if (!GameManager.isPaused() && pause) {
            pauseControl.Pause();
        }
    }
}
