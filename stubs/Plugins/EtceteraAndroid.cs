// Stand-in for the Etcetera native dialog plug-in (EtceteraAndroid, EtceteraAndroidManager): prints each dialog; the host answers the shown alert.
using System;

public static class EtceteraAndroid
{
	static string[] shownButtons;

	public static void showAlert(string title, string message, string positiveButton)
	{
		Show(title, message, positiveButton);
	}

	public static void showAlert(string title, string message, string positiveButton, string negativeButton)
	{
		Show(title, message, positiveButton, negativeButton);
	}

	static void Show(string title, string message, params string[] buttons)
	{
		shownButtons = buttons;
		// Nothing appears on screen, unlike the plug-in's native Android dialog; a button is
		// pressed only when the host calls AnswerAlert.
		Console.WriteLine("[alert] " + title + " | " + message + " | [" + string.Join(", ", buttons) + "]");
	}

	// Host hook: presses the button with this label on the shown alert; false when no such alert is shown.
	public static bool AnswerAlert(string label)
	{
		if (shownButtons == null || Array.IndexOf(shownButtons, label) < 0)
			return false;
		shownButtons = null;
		EtceteraAndroidManager.RaiseAlertButtonClicked(label);
		return true;
	}

	public static void askForReviewNow(string title, string message, string appPackage, bool isAmazonAppStore)
	{
		Console.WriteLine("[alert] review " + title + " | " + message + " | " + appPackage);
	}

	public static void askForReview(int launchesUntilPrompt, int hoursUntilFirstPrompt, int hoursBetweenPrompts, string title, string message, string appPackage, bool isAmazonAppStore)
	{
		// No review prompt is ever shown here, and launches and hours are not counted.
		Console.WriteLine("[alert] review after " + launchesUntilPrompt + " launches, " + hoursUntilFirstPrompt + " h, then every " + hoursBetweenPrompts + " h: " + title + " | " + message);
	}

	public static void showProgressDialog(string title, string message)
	{
		Console.WriteLine("[alert] progress " + title + " | " + message);
	}

	public static void hideProgressDialog()
	{
		Console.WriteLine("[alert] progress hidden");
	}
}

public static class EtceteraAndroidManager
{
	public static event Action<string> alertButtonClickedEvent;

	internal static void RaiseAlertButtonClicked(string label)
	{
		if (alertButtonClickedEvent != null)
			alertButtonClickedEvent(label);
	}
}
