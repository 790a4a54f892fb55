/*
 * Counts the shop items the player can afford at Start: consumables priced within
 * Profile.TotalCoins plus equipment within it that is not yet bought. It shows the count, or hides
 * the whole object when the count is zero.
 */
using UnityEngine;
using System.Collections.Generic;

public class AvailableItensCount : MonoBehaviour 
{
	public SpriteText counter;

	void Start ()
	{
		int count = 0;
		int myCoins = Profile.TotalCoins;
		List<ConsumableItemData> consumables = InventoryDispatcher.getConsumableList();
		foreach(ConsumableItemData cons in consumables){
			if(cons.price <= myCoins){
				count ++;
			}
		}

		List<EquipmentItemData> equipments = InventoryDispatcher.getAvailableEquipments();
		foreach(EquipmentItemData e in equipments){
			// Bought equipment is skipped, so items the player already owns never add to the
			// count.
			if(e.bought == false && e.price <= myCoins){
				count ++;
			}
		}
		
		if (count == 0)
			gameObject.SetActiveRecursively (false);
		else
		{
			Destroy (collider);
			counter.Text = count.ToString ();
		}
	}
}
