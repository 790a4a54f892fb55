/*
 * Pulsing highlight marker. Its x scale grows until it passes 1.2, then shrinks until it reaches
 * 1, using FakeDeltaTime.
 */
using UnityEngine;

public class TutorialHighlight : MonoBehaviour {

	private bool showing;
	private Transform myTransform;
	int animationState = 1;

	private void Start()
	{
		// The collider is disabled, so the marker does not take part in collisions.
		collider.enabled = false;
	}

	public void Show(Vector3 position)
	{
		transform.position = position;
		gameObject.active = true;
		showing = true;
	}

	public void Hide()
	{
		showing = false;
		gameObject.active = false;
	}
	

	private void Update () {
		float changeSize = 2f;
		// The scale changes by 2 units per second of FakeDeltaTime.
		changeSize *= FakeDeltaTime.DeltaTime;
		// The direction flips above 1.2 and at or below 1, so the scale oscillates between those
		// bounds.
		if (animationState == 1) {
			if(transform.localScale.x > 1.2f)
			{
				animationState = -1;
			}
		}

		if (animationState == -1) {
			if(transform.localScale.x <= 1f)
			{
				animationState = 1;
			}
		}

		changeSize *= animationState;

		transform.localScale += new Vector3(changeSize, changeSize, 0);
	}
}
