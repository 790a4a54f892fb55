/*
 * Builds the equipment and shop scroll list from the dispatcher's consumables and available
 * equipment, one prefab instance per row. StartList fills it in a fixed order: consumable title,
 * consumable rows, an optional free-item row, equipment title, then equipment rows that are either
 * owned (equip toggle) or purchasable (price row). Purchasable rows are numbered with a running
 * sell index and stored in sellingItens under that index, which is the id a row hands to the
 * popup. UpdateList rebuilds everything and restores the earlier selection by index.
 */
using UnityEngine;
using System.Collections.Generic;

public class InventoryEquipmentManager : MonoBehaviour 
{
	#region Singleton
	private static InventoryEquipmentManager _instance;
	public static InventoryEquipmentManager Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = (InventoryEquipmentManager)FindObjectOfType(typeof(InventoryEquipmentManager));
			}
			return _instance;
		}
	}
	
	void Awake()
	{
		_instance  = this;
	}
	#endregion
		
	public Transform equipPrefab;
	public Transform itemPrefab;
	public Transform itemTitlePrefab;
	public Transform equipTitlePrefab;
	public UIScrollList scrollList;
	public Popup popup;
	public SpriteText credits;
	public Material facebookFreeItem;
	/// <summary>
	/// Owned equipment rows, used by UnequipAll; replaced with a new list each time StartList runs.
	/// </summary>
	protected List<Equipment> equipments;
	/// <summary>
	/// Maps each purchasable row's itemID to its Item component; ids start at 0 for consumables and
	/// continue into the unbought equipment.
	/// </summary>
	public Dictionary<int,Item> sellingItens { get; set; }
	
	public void UpdateList()
	{
		// Disabled while rebuilding; StartList turns it back on at the end.
		scrollList.enabled = false;
		equipments.Clear();
		sellingItens.Clear();
		
		int index = -1;
		// The selection is read before ClearList removes the rows; only its index carries over, so
		// the row that lands at that index after the rebuild becomes selected.
		IUIListObject item = scrollList.SelectedItem;
		if(item != null)
		{
			index = scrollList.SelectedItem.Index;
		}
		
		scrollList.ClearList(true);
		
		StartList();
		
		// Nothing was selected before, so no selection is restored.
		if(item == null)
		{
			return;
		}
		
		scrollList.SetSelectedItem(index);
		
		// The check covers the case where no row ends up selected at the old index.
		if(scrollList.SelectedItem != null)
		{
			scrollList.SelectedItem.GotFocus();
		}		
	}
	
	public void UpdateCoins()
	{
		credits.Text = Profile.TotalCoins.ToString();		
	}
	
	private void StartList()
	{
		UpdateCoins();
		
		Transform item;
		List<ConsumableItemData> consumables = InventoryDispatcher.getConsumableList();
		List<EquipmentItemData> availableEquipments = InventoryDispatcher.getAvailableEquipments();
		int buyableObjects = consumables.Count + availableEquipments.Count + 2; // +2 for titles
		
		equipments = new List<Equipment>();
		sellingItens = new Dictionary<int,Item>();
		
		int index = 0;
		int sellIndex = 0;
		
		// consumables
		item = Instantiate(itemTitlePrefab, Vector3.zero, Quaternion.identity) as Transform;
		scrollList.AddItem(item.gameObject);
		
		// loop through consumables
		for(int i=0; i<consumables.Count; ++i)
		{
			item = Instantiate(itemPrefab, Vector3.zero, Quaternion.identity) as Transform;
						
			LanguageText itemName = item.FindChild("Name").GetComponent<LanguageText>();
			LanguageText itemDescription = item.FindChild("Description").GetComponent<LanguageText>();
			SpriteText itemPrice = item.FindChild("Price").GetComponent<SpriteText>();
			SpriteText percent = item.FindChild("Discount/Percent").GetComponent<SpriteText>();
			Transform discount = item.FindChild("Discount");
			Transform iconBox = item.FindChild("Box");
			Transform extraInfo = item.FindChild("ExtraInfo");
			
			itemName.textKey = consumables[i].name;
			itemDescription.Init();
			itemDescription.GetComponent<SpriteText>().Text += " " + consumables[i].count;
			Debug.Log(itemDescription.GetComponent<SpriteText>().Text);
			itemPrice.Text = consumables[i].price.ToString();
			percent.Text = string.Empty;
			iconBox.renderer.material = consumables[i].icon;
			
			discount.gameObject.SetActiveRecursively(false);
			extraInfo.renderer.enabled = false;
			
			item.GetComponent<Item>().popup = popup;
			// The row's itemID equals its key in sellingItens; the post-increment assigns then
			// advances, e.g. three consumables get ids 0, 1 and 2, and the first unbought
			// equipment gets 3.
			sellingItens.Add(sellIndex, item.GetComponent<Item>());
			item.GetComponent<Item>().itemID = sellIndex++;
			
			item.GetComponent<Invetory>().itemData = consumables[i];
			
			scrollList.AddItem(item.gameObject);
		}
		
		// The free-item row appears only while Profile.ItemFromFacebook is unset and never under
		// the tstar define; it is not added to sellingItens, and Item.OnClick recognises it by its
		// name key.
		if(!Profile.ItemFromFacebook && !Defines.CheckDefine(DefineName.tstar))
		{
			item = Instantiate(itemPrefab, Vector3.zero, Quaternion.identity) as Transform;
			
			LanguageText itemName = item.FindChild("Name").GetComponent<LanguageText>();
			LanguageText itemDescription = item.FindChild("Description").GetComponent<LanguageText>();
			SpriteText itemPrice = item.FindChild("Price").GetComponent<SpriteText>();
			SpriteText percent = item.FindChild("Discount/Percent").GetComponent<SpriteText>();
			Transform coinSymbol = item.FindChild("CoinSymbol");
			Transform discount = item.FindChild("Discount");
			Transform iconBox = item.FindChild("Box");
			Transform extraInfo = item.FindChild("ExtraInfo");
			
			itemName.textKey = "FacebookFreeItem";
			itemDescription.textKey = "FacebookFreeItemDesc";
			iconBox.renderer.material = facebookFreeItem;
			
			// Price and discount are hidden and ExtraInfo is shown in their place.
			itemPrice.gameObject.SetActiveRecursively(false);
			percent.gameObject.SetActiveRecursively(false);
			discount.gameObject.SetActiveRecursively(false);
			
			extraInfo.renderer.enabled = true;
			itemPrice.renderer.enabled = false;
			coinSymbol.renderer.enabled = false;
			
			// This WebPage component is what Item.OnClick opens when the free-item row is tapped.
			item.gameObject.AddComponent<WebPage>().url = UrlDictionary.Url.Facebook;
			
			scrollList.AddItem(item.gameObject);
		}
		
		// equipment list
		item = Instantiate(equipTitlePrefab, Vector3.zero, Quaternion.identity) as Transform;
		scrollList.AddItem(item.gameObject);
		
		// loop through equipments
		for(int i=0; i<availableEquipments.Count; ++i)
		{
			// Owned equipment uses the equip prefab and is tracked in equipments; unbought
			// equipment uses the price row and gets a sell id.
			if(availableEquipments[i].bought)
			{
				item = Instantiate(equipPrefab, Vector3.zero, Quaternion.identity) as Transform;
				
				LanguageText itemName = item.FindChild("Name").GetComponent<LanguageText>();
				LanguageText itemDescription = item.FindChild("Description").GetComponent<LanguageText>();
				Transform iconBox = item.FindChild("Checkbox");
				Transform extraInfo = item.FindChild("ExtraInfo");
				
				itemName.textKey = availableEquipments[i].name;
				itemDescription.textKey = availableEquipments[i].littleDescription;
				iconBox.renderer.material = availableEquipments[i].icon;
				
				Equipment equipment = item.GetComponent<Equipment>();
				LanguageToogleButton button = item.FindChild("Button").GetComponent<LanguageToogleButton>();
				button.Init();
				item.GetComponent<Invetory>().itemData = availableEquipments[i];
				
				// Equip is called for the flagged item so its row shows the equipped state.
				if(availableEquipments[i].equipped)
				{
					equipment.Equip();
				}
				
				equipments.Add(equipment);
			}
			else
			{
				item = Instantiate(itemPrefab, Vector3.zero, Quaternion.identity) as Transform;
		
				LanguageText itemName = item.FindChild("Name").GetComponent<LanguageText>();
				LanguageText itemDescription = item.FindChild("Description").GetComponent<LanguageText>();
				SpriteText itemPrice = item.FindChild("Price").GetComponent<SpriteText>();
				SpriteText percent = item.FindChild("Discount/Percent").GetComponent<SpriteText>();
				Transform discount = item.FindChild("Discount");
				Transform iconBox = item.FindChild("Box");
				Transform extraInfo = item.FindChild("ExtraInfo");
				
				extraInfo.renderer.enabled = false;
				
				itemName.textKey = availableEquipments[i].name;
				itemDescription.textKey = availableEquipments[i].littleDescription;
				itemPrice.Text = availableEquipments[i].price.ToString();
				percent.Text = string.Empty;
				iconBox.renderer.material = availableEquipments[i].icon;
				
				discount.gameObject.SetActiveRecursively(false);
				
				item.GetComponent<Item>().popup = popup;
				sellingItens.Add(sellIndex, item.GetComponent<Item>());
				
				item.GetComponent<Invetory>().itemData = availableEquipments[i];
				item.GetComponent<Item>().itemID = sellIndex++;
			}			
			// Both branches assign item, so every equipment entry produces exactly one row.
			scrollList.AddItem(item.gameObject);
		}
		
		scrollList.enabled = true;
	}
	
	// Use this for initialization
	void Start () 
	{
		// The list is built once here; later rebuilds go through UpdateList.
		StartList();
		
		FlurryAgent.logEvent("Equip screen");
	}	
	
	/// <summary>
	/// Only owned rows are in equipments, so purchasable rows are left untouched.
	/// </summary>
	public void UnequipAll()
	{
		for(int i=0; i<equipments.Count; ++i)
		{
			equipments[i].Unequip();
		}
	}
}
