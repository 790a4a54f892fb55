/*
 * Parses a server sync response into a result string, an optional currency total, and optional
 * owned-item and shop-item lists. JSON.JsonDecode yields nested Hashtable and ArrayList values.
 * Each numeric field is cast from double to int, so fractions are truncated. Each section is read
 * only when its key exists and holds a Hashtable; otherwise its property stays null. Any non-OK
 * result or decode failure sets result to KO with an error message.
 */
using System.Collections;
using CynoRex.Data;
using Utils;
using System;
using System.Linq;
using UnityEngine;

namespace CynoRex.Data
{
	public class IlsSyncObj
	{

		#region Properties

		public string result { get; set; }
		public string error { get; set; }
		public ItemList shopItems { get; set; }
		public ItemList myItems { get; set; }
		public CurrencyObj currency { get; set; }

		#endregion

		public static IlsSyncObj parseJsonObject(string json)
		{
			IlsSyncObj data = new IlsSyncObj();

			bool success = false;
			// success reports whether decoding worked. The double casts below depend on numbers
			// decoding as double.
			object obj = JSON.JsonDecode(json, ref success);

			if (success)
			{
				var objs = (Hashtable)obj;
				// A missing result key yields null, which is not "OK", so it falls through to the
				// KO branch.
				data.result = (string)objs["result"];
				
				if(data.result == "OK"){
					
					var dataObj = (Hashtable)objs["data"];
					
					//CURRENCY
					if(dataObj.Contains("currencyTotal") && dataObj["currencyTotal"].GetType().ToString() == "System.Collections.Hashtable"){
						var currencyObjs = (Hashtable)dataObj["currencyTotal"];
						data.currency = new CurrencyObj();
						// The casts truncate, so a value of 12.7 becomes a total of 12.
						data.currency.total = (int)((double)currencyObjs["value"]);
						data.currency.version = (int)((double)currencyObjs["version"]);
						Debug.Log("Tem Currency atualizado");
					}
					
					//ITEMS
					if(dataObj.Contains("items")&& dataObj["items"].GetType().ToString() == "System.Collections.Hashtable"){
						var itemsObj = (Hashtable)dataObj["items"];
						
						//my
						if(itemsObj.Contains("my")&& itemsObj["my"].GetType().ToString() == "System.Collections.Hashtable"){
							var myObj = (Hashtable)itemsObj["my"];
							data.myItems = new ItemList();
							data.myItems.version = (int)((double)myObj["version"]);
							
							// Unlike the shop branch, the item array is optional here. Without it,
							// myItems keeps its version and an empty list.
							if(myObj.ContainsKey("items"))
							{
								ArrayList returnList = (ArrayList)myObj["items"];
								foreach(Hashtable o in returnList)
								{
									var item = new IlsItem();
									// Owned items use the game_items_id and amount keys, whereas
									// shop items use id and currency_cost.
									item.itemId = (int)((double)o["game_items_id"]);
									item.amount = (int)((double)o["amount"]);
									// Any positive number counts as consumable: 1 gives true,
									// while 0 gives false.
									item.consumable = (double)o["consumable"] > 0 ? true : false;
									item.name = (string)o["name"];
									
									data.myItems.items.Add(item);
								}
							}
						}
						//shop
						if(itemsObj.Contains("shop")&& itemsObj["shop"].GetType().ToString() == "System.Collections.Hashtable"){
							var shopObj = (Hashtable)itemsObj["shop"];
							data.shopItems = new ItemList();
							data.shopItems.version = (int)((double)shopObj["version"]);
							ArrayList returnList = (ArrayList)shopObj["items"];
							foreach(Hashtable o in returnList)
							{
								var item = new IlsItem();
								item.itemId = (int)((double)o["id"]);
								item.consumable = (double)o["consumable"] > 0 ? true : false;
								item.name = (string)o["name"];
								item.cost = (int)((double)o["currency_cost"]);
								
								data.shopItems.items.Add(item);
							}
						}
					}
				} else {
					// Any result other than OK becomes KO. The error message defaults to "ERROR"
					// and is replaced by the server's error text when one is present.
					data.result = "KO";
					data.error = "ERROR";
					if (objs.Contains("error"))
						data.error = (string)objs["error"];
				}
			}
			else
			{
				// A JSON decode failure also reports KO, with a fixed message.
				data.result = "KO";
				data.error = "ERROR(userId.parseJsonObject): Error decoding JSON.";
			}

			return data;
		}
	}
}
