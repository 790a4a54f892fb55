/*
 * Purchase popup logic. Buy reads the player's coins from the credits label and asks the player to
 * buy more coins when they are short. Otherwise it deducts price from Profile.TotalCoins and
 * grants itemData. It then hides the popup, refreshes the inventory list and, one frame later, has
 * the popup find its colliders again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

public class BuyItemManager : MonoBehaviour {
	
	public Popup popup;
	
	public UIButton buyButton;
	
	public string itemName;
	
	public int price;
	
	public SpriteText credits;
	public ItemData itemData;
	
	public void EnableBuyButton()
	{
		buyButton.controlIsEnabled = true;
	}
	
	public void Buy ()
	{
		// Parses the displayed text in invariant culture and allows thousands separators, so
		// "1,250" gives 1250. Text that is not a whole number makes Parse throw.
		int myCredits = int.Parse(credits.PlainText, System.Globalization.NumberStyles.Integer | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture);
		
		if(myCredits < price){		
			Alert.AskToBuy();
			return;
		}
		
		Profile.TotalCoins -= price;
		credits.Text = Profile.TotalCoins.ToString();
		
		// Equipment replaces the currently equipped item and is marked bought and equipped. Any
		// other item is cast to a consumable and its count goes up by one.
		EquipmentItemData itemEqui = itemData as EquipmentItemData;
		if(itemEqui) {
			
			// If the item is an equipment, un-equip the current item
			EquipmentItemData eqi = InventoryDispatcher.getEquippedEquipment();
			if(eqi) {
				eqi.equipped = false;
			}
			
			itemEqui.bought = true;
			itemEqui.equipped = true;
			
			Dictionary<string, string> param = new Dictionary<string, string>();
			param.Add("Name", itemEqui.littleDescription);
			FlurryAgent.logEvent("Type of amulet bought", param);
		} else {
			ConsumableItemData itemConsu = itemData as ConsumableItemData;
			
			itemConsu.count ++;
			
			Dictionary<string, string> param = new Dictionary<string, string>();
			param.Add("Name", itemConsu.name);
			FlurryAgent.logEvent("Type of consumable bought", param);
		}
		
		popup.HidePopup();
		InventoryEquipmentManager.Instance.UpdateList();
		StartCoroutine (WaitAndFindColliders ());
		
	}
	
	private IEnumerator WaitAndFindColliders ()
	{
		// Yielding null resumes on the next frame, after the hide and the list refresh have been
		// applied.
		yield return null;
		popup.FindColliders ();
	}
	
}
