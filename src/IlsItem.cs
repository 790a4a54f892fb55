/*
 * Serializable item record with a copy constructor and a conversion to a Hashtable in which every
 * value is a string.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class IlsItem {
	public int itemId;
	public string name;
	public int amount;
	public bool consumable;
	public int cost;
	
	public IlsItem() {
		itemId = 0;
		name = string.Empty;
		amount = 0;
		consumable = false;
		cost = 0;
	}
	
	public IlsItem(IlsItem item) {
		itemId = item.itemId;
		name = item.name;
		amount = item.amount;
		consumable = item.consumable;
		cost = item.cost;
	}
	
	public Hashtable createJsonHashtable() {
		Hashtable ret = new Hashtable ();
		// The keys match the shop JSON field names. Consumable is written as "1" or "0".
		ret ["id"] = itemId.ToString ();
		ret ["name"] = name.ToString ();
		ret ["amount"] = amount.ToString ();
		ret ["consumable"] = consumable ? "1" : "0";
		ret["currency_cost"] = cost.ToString ();
		return ret;
	}	
}
