/*
 * Start refreshes the coin scene and logs a visit event. The static UpdateCredits sets the shared
 * credits label, which must be assigned beforehand.
 */
using UnityEngine;

public class GetCoinsManager : MonoBehaviour {
	public static string label = "saida";
	public static SpriteText credits;
	
	// Use this for initialization
	void Start () 
	{
		InAppPurchase.UpdateGetCoinsScene();
		FlurryAgent.logEvent("Get coins screen");		
	}
	
	public static void UpdateCredits(string newCredit)
	{
		GetCoinsManager.credits.Text = newCredit;
	}
}
