/*
 * Consumable item data; BuyItemManager.Buy raises count by one for each purchase.
 */
using UnityEngine;

public class ConsumableItemData : ItemData {
	
	public int count = 0;
}
