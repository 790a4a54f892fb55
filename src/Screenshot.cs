/*
 * While A is held, saves a screenshot every frame to Screenshots/Screen.png at size times the
 * resolution, overwriting the same file.
 */
using UnityEngine;

public class Screenshot : MonoBehaviour {
    public int size = 1;
        
    void Update () {
        if (Input.GetKey(KeyCode.A)) {
            Application.CaptureScreenshot("Screenshots/Screen.png", size);
            Debug.Log("Screen capturada");
        }
    }
}
