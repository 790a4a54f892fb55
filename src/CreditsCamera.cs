/*
 * At Start, divides the camera's orthographic size by the square root of width over height. At
 * 16:9 (about 1.78) that divides it by about 1.33.
 */
using UnityEngine;

public class CreditsCamera : MonoBehaviour {
	
	public Camera cam;
	
	public GameObject background;
	
	private float widthProportion;
	private float heightProportion;

	// Use this for initialization
	void Start () {		
		float ratio = (float)Screen.width/(float)Screen.height;

		cam.orthographicSize /= Mathf.Sqrt(ratio);
	}
}
