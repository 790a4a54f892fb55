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
			manager.facebookFreeItem = Art.Blank();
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

		static GameObject Row(string name)
		{
			GameObject row = SceneKit.Obj(name);
			SceneKit.Add<UIListItem>(row);
			row.AddComponent<BoxCollider>();
			return row;
		}

		static LanguageText Label(string name, GameObject parent, string key)
		{
			GameObject go = SceneKit.Obj(name, parent);
			Art.Rendered<SpriteText>(go);
			LanguageText text = SceneKit.Add<LanguageText>(go);
			text.textKey = key;
			return text;
		}

		static GameObject ItemRow()
		{
			GameObject row = Row("Item");
			SceneKit.Add<Item>(row);
			Label("Name", row, "");
			Label("Description", row, "ItemOwned");
			Art.Rendered<SpriteText>(SceneKit.Obj("Price", row));
			GameObject discount = SceneKit.Obj("Discount", row);
			Art.Rendered<SimpleSprite>(discount);
			Art.Rendered<SpriteText>(SceneKit.Obj("Percent", discount));
			Art.Rendered<SimpleSprite>(SceneKit.Obj("Box", row));
			SceneKit.Obj("ExtraInfo", row).AddComponent<MeshRenderer>();
			SceneKit.Obj("CoinSymbol", row).AddComponent<MeshRenderer>();
			return SceneKit.Prefab(row);
		}

		static GameObject EquipRow()
		{
			GameObject row = Row("Equip");
			SceneKit.Add<Equipment>(row);
			GameObject button = SceneKit.Obj("Button", row);
			SceneKit.Add<UIStateToggleBtn>(button).states = new string[] { "Equip", "Unequip" };
			SceneKit.Add<LanguageToogleButton>(button).stateKeys = new string[] { "Equip", "Unequip" };
			GameObject checkbox = SceneKit.Obj("Checkbox", row);
			Art.Rendered<Checkbox>(checkbox);
			SceneKit.Add<SimpleSprite>(checkbox);
			SceneKit.Obj("Check", checkbox).AddComponent<MeshRenderer>();
			Label("Name", row, "");
			Label("Description", row, "");
			SceneKit.Obj("ExtraInfo", row).AddComponent<MeshRenderer>();
			return SceneKit.Prefab(row);
		}

		static GameObject Title(string name, string key)
		{
			GameObject row = Row(name);
			Label("Text", row, key);
			return SceneKit.Prefab(row);
		}
	}
}
