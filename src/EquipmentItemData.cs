/*
 * Equipment item data; bought and equipped are set by purchases and by the equip toggle.
 */
using UnityEngine;

public class EquipmentItemData : ItemData {
	public string littleDescription;
		public bool bought = false;
	
	public int level = 0;
	public bool equipped = false;
}
