/*
 * Tutorial step that blocks HUD events and ends by itself after time seconds.
 */
using UnityEngine;

public class SimpleTutorialTrigger : TutorialTrigger {
	public float time;

	protected override void AddEvent()
	{
		HUD.Instance.BlockEvents();
		Invoke ("Desactive", time);
	}
	
	protected override void RemoveEvent()
	{

	}
}
