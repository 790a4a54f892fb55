/*
 * Tutorial step that unblocks the HUD move button on entry and ends at the first press, which
 * blocks the button again.
 */
using UnityEngine;

public class JumpTutorialTrigger : TutorialTrigger {
	protected override void AddEvent()
	{
		HUD.OnMoveButtonAction += OnMovePress;
		HUD.Instance.onMoveBlocked = false;
	}
	
	protected override void RemoveEvent()
	{
		HUD.OnMoveButtonAction -= OnMovePress;
		HUD.Instance.onMoveBlocked = true;
	}
	
	protected void OnMovePress(bool pressed)
	{
		if(pressed)
		{
			Desactive();
		}
	}

}
