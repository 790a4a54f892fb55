/*
 * Tutorial step that unblocks the HUD attack button on entry and ends at the first press, which
 * blocks the button again.
 */
using UnityEngine;

public class AttackTutorialTrigger : TutorialTrigger {
	protected override void AddEvent()
	{
		HUD.OnAttackButtonAction += OnAttackPress;
		HUD.Instance.onAttackBlocked = false;
	}
	
	protected override void RemoveEvent()
	{
		HUD.OnAttackButtonAction -= OnAttackPress;
		HUD.Instance.onAttackBlocked = true;
	}
	
	protected void OnAttackPress(bool pressed)
	{
		if(pressed)
		{
			Desactive();
		}
	}

}
