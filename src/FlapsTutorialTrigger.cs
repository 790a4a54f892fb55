/*
 * Flight tutorial step. Entering the trigger does not show the message right away; it waits for
 * the flying-mode event to call AddEvent. The first move press unpauses the game and unblocks HUD
 * events. The step ends after maxFlaps presses or when flight ends, and ending it also switches
 * the tutorial off in Profile.
 */
using UnityEngine;

public class FlapsTutorialTrigger : TutorialTrigger {

	public int currentFlaps = 0;
	public int maxFlaps = 5;

	public override void OnTriggerEnter(Collider other)
	{
		Transforming.OnEnterFlyingMode += AddEvent;
	}

	protected override void AddEvent()
	{
		HUD.Instance.onMoveBlocked = false;
		TutorialInfo.Instance.Show (textKey, pause, highlightPosition.position);
		HUD.OnMoveButtonAction += OnMovePress;
		// Unsubscribing here stops a later entry into flying mode from running AddEvent again.
		Transforming.OnEnterFlyingMode -= AddEvent;
		Transforming.OnExitFlyingMode += OnExitFlying;
	}
	
	protected override void RemoveEvent()
	{
		HUD.OnMoveButtonAction -= OnMovePress;
		Transforming.OnExitFlyingMode -= OnExitFlying;
	}
	
	protected void OnMovePress(bool pressed)
	{
		if(!pressed)
			return;

		if (currentFlaps == 0) {
			TutorialInfo.Instance.Unpause();
			HUD.Instance.UnblockEvents();
		}
		currentFlaps++;

		// With maxFlaps at 5, presses one through four only count; the fifth press ends the step.
		if(currentFlaps >= maxFlaps)
		{
			Desactive();
		}
	}

	protected void OnExitFlying()
	{
		Desactive();
	}

	protected override void Desactive()
	{
		base.Desactive();
		TutorialInfo.Instance.DisableWhenHide();
		Profile.RunTutorial = false;
	}
}
