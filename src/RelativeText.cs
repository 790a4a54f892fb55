/*
 * Places this object just after another SpriteText, using an offset expressed in screen widths,
 * and refreshes the position every GameManager.UpdateTime.
 */
using UnityEngine;

public class RelativeText : MonoBehaviour {

	public SpriteText otherText;
	public float characterSize;
	public Vector3 offset;

	// Use this for initialization
	void Start () {
		InvokeRepeating ("MyUpdate", 0, GameManager.UpdateTime);
	}

	void MyUpdate () {
		Vector3 position = otherText.transform.position + offset*Screen.width;
		// For example, a characterSize of 0.01 on an 800-wide screen with 5 characters shifts the
		// object right by 40.
		position.x += characterSize*Screen.width*otherText.text.Length;
		transform.position = position;
	}
}
