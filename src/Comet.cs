using UnityEngine;

public class Comet : MonoBehaviour
{
	public Transform cometHead;

	public float rotateSpeed = 3000.0f;

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
		// Spins the head about its up axis at rotateSpeed degrees per second, independent of frame rate.
		cometHead.Rotate( Vector3.up * Time.deltaTime * rotateSpeed);
	}
}
