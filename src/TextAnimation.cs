using UnityEngine;

public class TextAnimation : MonoBehaviour {
	
	public Camera cam;
	
	public float height = 1300f;
	public float speed = 0.5f;
	
	private Vector3 startPosition;
	
	// Use this for initialization
	void Start () {
		startPosition = transform.position;
		// Scales speed by the orthographic size, so the scroll speed in screen terms stays the
		// same across camera sizes.
		speed = speed * cam.orthographicSize;
	}
	
	// Update is called once per frame
	void Update () {
		float step = Time.deltaTime * speed;
		// Jumps back to the start once the text rises past height, so the scroll loops.
		if(transform.position.y > height) {
			transform.position = startPosition;
		}
		else {
			transform.Translate(0f, step, 0f);
		}
	}
}
