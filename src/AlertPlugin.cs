/*
 * Thin wrapper over the EtceteraAndroid plugin: it adds and removes handlers on the plugin's
 * alert-click event and passes dialog, review-prompt and progress-dialog calls straight through,
 * with false as the last argument of both review calls.
 */
using UnityEngine;
using System;

public class AlertPlugin
{
	public void AddAlertClickEvent (Action<string> action)
	{
		EtceteraAndroidManager.alertButtonClickedEvent += action;
	}

	public void RemoveAlertClickEvent (Action<string> action)
	{
		EtceteraAndroidManager.alertButtonClickedEvent -= action;
	}

	public void ShowMessage (string _title, string _message, string _positiveButton)
	{
		EtceteraAndroid.showAlert(_title, _message, _positiveButton);
	}

	public void ShowMessage (string _title, string _message, string[] _buttons)
	{
		// Only the first two array entries become buttons; a shorter array throws
		// IndexOutOfRangeException and extra entries are ignored.
		EtceteraAndroid.showAlert(_title, _message, _buttons[0], _buttons [1]);
	}

	public void AskForReviewNow (string title, string message, string appPackageName)
	{
		EtceteraAndroid.askForReviewNow (title, message, appPackageName, false);
	}

	public void AskForReview (int launchesUntilPrompt, int hoursUntilFirstPrompt, int hoursBetweenPrompts, string title, string message, string appPackageName)
	{
		EtceteraAndroid.askForReview (launchesUntilPrompt, hoursUntilFirstPrompt, hoursBetweenPrompts, title, message, appPackageName, false);
	}

	public void ShowWaitWindow (string _title = "", string _message = "")
	{
		EtceteraAndroid.showProgressDialog(_title, _message);
	}

	public void HideWaitWindow ()
	{
		EtceteraAndroid.hideProgressDialog();
	}
}
