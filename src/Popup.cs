using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Purchase popup of the store. Its children are the window; while shown, the list rows' colliders are off.
/// </summary>
public class Popup : MonoBehaviour 
{
	public static Popup instance;
	
	public BuyItemManager buyItemManager;
	public SpriteText itemName;
	public SpriteText itemDescription;
	public SpriteText itemPrice;
	
	private List<Collider> colliders = new List<Collider>();
	private bool showing;
	
	void Awake()
	{
		instance = this;
	}
	
	void Start()
	{
		HidePopup();
	}
	
	public void ShowPopup(int itemID)
	{
		ItemData data = InventoryEquipmentManager.Instance.sellingItens[itemID].itemData;
		buyItemManager.itemData = data;
		buyItemManager.itemName = data.name;
		buyItemManager.price = (int) data.price;
		
		gameObject.SetActiveRecursively(true);
		itemName.Text = LanguageManager.GetText(data.name);
		itemDescription.Text = LanguageManager.GetText(data.description);
		itemPrice.Text = buyItemManager.price.ToString();
		buyItemManager.EnableBuyButton();
		
		showing = true;
		FindColliders();
	}
	
	public void HidePopup()
	{
		gameObject.SetActiveRecursively(false);
		gameObject.active = true;
		showing = false;
		SetCollidersEnabled(true);
	}
	
	/// <summary>
	/// Collects again the colliders of the list rows, after the list was rebuilt.
	/// </summary>
	public void FindColliders()
	{
		colliders.Clear();
		foreach(Invetory row in FindObjectsOfType(typeof(Invetory)))
		{
			colliders.AddRange(row.GetComponentsInChildren<Collider>());
		}
		SetCollidersEnabled(!showing);
	}
	
	private void SetCollidersEnabled(bool on)
	{
		foreach(Collider rowCollider in colliders)
		{
			rowCollider.enabled = on;
		}
	}
}
