/*
 * Roughly once a second, checks the device orientation. When the device is held in either
 * landscape direction and the screen orientation differs, the screen is switched to match it.
 * Other device orientations leave the screen unchanged.
 */
using UnityEngine;

public class OrientationRotator : MonoBehaviour {
  private float timePassed;

  private void Update() {
    timePassed += Time.deltaTime;
    if (timePassed < 1f) { return; }
    if ((int)Screen.orientation != (int)Input.deviceOrientation) {
        if (Input.deviceOrientation == DeviceOrientation.LandscapeLeft
            || Input.deviceOrientation == DeviceOrientation.LandscapeRight) {
            Screen.orientation = (ScreenOrientation)Input.deviceOrientation;
        }
    }
    // The timer resets only after a full check, so checks run at most about once per second.
    timePassed = 0;
  }
}
