/*
 * Static front end for native alert dialogs. Awake stores the scene instance and creates its
 * AlertPlugin, and Start subscribes AlertExit to the plugin's button-click event, so the static
 * methods work only after Awake has run. Each click is passed on through the static OnAlertExit
 * event. The two prompts that need an answer attach a handler before showing their dialog, and
 * that handler removes itself on the next click.
 */
using UnityEngine;
using System;

public class Alert : MonoBehaviour
{
	private static Alert instance;
	public static event Action<string> OnAlertExit;
	public AlertPlugin alertPlugin;

	void Awake ()
	{
		instance = this;
		instance.alertPlugin = new AlertPlugin();
	}

	void Start ()
	{
		instance.alertPlugin.AddAlertClickEvent(AlertExit);
	}

	void OnDestroy ()
	{
		instance.alertPlugin.RemoveAlertClickEvent(AlertExit);
	}

	public static void ShowMessage (string title, string message, string positiveButton)
	{
		instance.alertPlugin.ShowMessage(title, message, positiveButton);
	}

	public static void ShowMessage (string title, string message, string[] _buttons)
	{
		instance.alertPlugin.ShowMessage(title, message, _buttons);
	}

	public static void ShowWaitWindow ()
	{
		instance.alertPlugin.ShowWaitWindow();
	}

	public static void HideWaitWindow ()
	{
		instance.alertPlugin.HideWaitWindow();
	}

	public static bool NotifyItemsToBuy ()
	{
		// The prompt shows only with at least 1500 coins and at least 15 * 60 = 900 PlayTime units
		// since the last one; e.g. PlayTime 2000 with LastNotifyItemsToBuy 1500 differs by 500, so
		// it returns false.
		if (Profile.TotalCoins < 1500 || Profile.PlayTime - Profile.LastNotifyItemsToBuy < 15 * 60)
			return false;

		OnAlertExit += instance.NotifyItemsToBuyClicked;
		// Stamping the time before showing starts the next 900-unit wait even if the player
		// dismisses the dialog.
		Profile.LastNotifyItemsToBuy = Profile.PlayTime;
		string title = LanguageManager.GetText("SystemAlert13");
		string message = LanguageManager.GetText("SystemAlert14");
        instance.alertPlugin.ShowMessage(title, message, new [] { LanguageManager.GetText("Yes"), LanguageManager.GetText("No") });
		return true;
	}

	public static void AskForReview ()
	{
		string title = LanguageManager.GetText("SystemAlert11");
		string message = LanguageManager.GetText("SystemAlert12");
		instance.alertPlugin.AskForReview(0, 2, 2, title, message, PersistentObject.Instance.appPackageName);
	}

	public static void AskToBuy ()
	{
		OnAlertExit += instance.AskToBuyClicked;
		ShowMessage(LanguageManager.GetText("SystemAlert15"), LanguageManager.GetText("SystemAlert17"), new [] { LanguageManager.GetText("SaleAlert6"), LanguageManager.GetText("SaleAlert7") });
	}
	
	void AlertExit (string button)
	{
		Debug.Log("Alert EXIT");
		if (OnAlertExit != null)
			OnAlertExit(button);
	}

	void NotifyItemsToBuyClicked (string button)
	{
		OnAlertExit -= NotifyItemsToBuyClicked;
		// The clicked label is matched against the localized button text, not an index.
		if (button.Equals(LanguageManager.GetText("Yes")))
		{
			ResultsManager manager = (ResultsManager) FindObjectOfType(typeof(ResultsManager));
			if (manager)
				manager.OpenStore();
		}
	}

	void AskToBuyClicked (string button)
	{
		OnAlertExit -= AskToBuyClicked;
		if (button.Equals(LanguageManager.GetText("SaleAlert7")))
		{
			InAppPurchase.BuyPack(0);
		}
	}
}
