/*
 * Builds the store as one Store object. InventoryEquipmentManager gets the coin text, a scroll
 * list and four row prefabs. A Popup and a BuyItemManager share one child object, point at each
 * other and use the manager's coin text. Buy and Close invoke BuyItemManager.Buy and
 * Popup.HidePopup. The row prefabs are built at the scene root, not under the list.
 */
using UnityEngine;

namespace Host
{
	/// <summary>
	/// The store: consumables, the free social item and equipment in a scroll list, and the purchase popup.
	/// </summary>
	public static class EquipScene
	{
		public static void Build()
		{
			GameObject ui = SceneKit.Obj("Store");
			InventoryEquipmentManager manager = SceneKit.Add<InventoryEquipmentManager>(ui);
			manager.credits = SceneKit.Text("Coins", ui);
			manager.facebookFreeItem = SceneKit.Blank();
			manager.scrollList = SceneKit.Add<UIScrollList>(SceneKit.Obj("List", ui));
			manager.itemPrefab = ItemRow().transform;
			manager.equipPrefab = EquipRow().transform;
			manager.itemTitlePrefab = Title("ItemsTitle", "Consumables").transform;
			manager.equipTitlePrefab = Title("EquipsTitle", "Equipments").transform;
			SceneKit.Add<ThumbrButton>(SceneKit.Obj("Portal", ui)).position = Thumbr.Position.TopRight2;

			GameObject window = SceneKit.Obj("Popup", ui);
			Popup popup = SceneKit.Add<Popup>(window);
			BuyItemManager buy = SceneKit.Add<BuyItemManager>(window);
			popup.buyItemManager = buy;
			popup.itemName = SceneKit.Text("Name", window);
			popup.itemDescription = SceneKit.Text("Description", window);
			popup.itemPrice = SceneKit.Text("Price", window);
			buy.popup = popup;
			buy.credits = manager.credits;
			buy.buyButton = SceneKit.Control<UIButton>("Buy", window, buy, "Buy");
			SceneKit.Control<UIButton>("Close", window, popup, "HidePopup");
			manager.popup = popup;
		}

		/// <summary>
		/// Every row, whether item, equipment or title, is a UIListItem with a BoxCollider; the
		/// builders below add their own parts and pass the row through SceneKit.Prefab.
		/// </summary>
		static GameObject Row(string name)
		{
			GameObject row = SceneKit.Obj(name);
			SceneKit.Add<UIListItem>(row);
			row.AddComponent<BoxCollider>();
			return row;
		}

		static GameObject ItemRow()
		{
			GameObject row = Row("Item");
			SceneKit.Add<Item>(row);
			// The name label has an empty key, and the description label starts on the ItemOwned
			// key.
			SceneKit.Label("Name", row, "");
			SceneKit.Label("Description", row, "ItemOwned");
			SceneKit.Add<SpriteText>(SceneKit.Rendered("Price", row));
			GameObject discount = SceneKit.Rendered("Discount", row);
			SceneKit.Add<SimpleSprite>(discount);
			SceneKit.Add<SpriteText>(SceneKit.Rendered("Percent", discount));
			SceneKit.Add<SimpleSprite>(SceneKit.Rendered("Box", row));
			SceneKit.Rendered("ExtraInfo", row);
			SceneKit.Rendered("CoinSymbol", row);
			return SceneKit.Prefab(row);
		}

		static GameObject EquipRow()
		{
			GameObject row = Row("Equip");
			SceneKit.Add<Equipment>(row);
			GameObject button = SceneKit.Obj("Button", row);
			// Both arrays list Equip then Unequip, so each toggle state index lines up with the
			// language key at the same index.
			SceneKit.Add<UIStateToggleBtn>(button).states = new string[] { "Equip", "Unequip" };
			SceneKit.Add<LanguageToogleButton>(button).stateKeys = new string[] { "Equip", "Unequip" };
			SceneKit.Add<SimpleSprite>(SceneKit.Checkbox(row));
			SceneKit.Label("Name", row, "");
			SceneKit.Label("Description", row, "");
			SceneKit.Rendered("ExtraInfo", row);
			return SceneKit.Prefab(row);
		}

		static GameObject Title(string name, string key)
		{
			GameObject row = Row(name);
			SceneKit.Label("Text", row, key);
			return SceneKit.Prefab(row);
		}
	}
}
