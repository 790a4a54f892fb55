/*
 * Row component for a purchasable item. On Awake it finds its child sprites by fixed names,
 * registers a tap handler and hides the discount. A tap either runs the free-item flow or opens
 * the popup with the row's itemID, which InventoryEquipmentManager set to its key in sellingItens.
 */
using UnityEngine;

public class Item : Invetory 
{
	public Popup popup;
	protected UIListItem item;
	public int itemID { get; set; }
	public SpriteText itemPrice  { get; set; }
	public SpriteText discountPercent  { get; set; }
	public LanguageText languageItemName { get; set; }
	public SimpleSprite discount { get; set; }
	public string fullDescription { get; set; }
	
	void Awake()
	{
		this.item = gameObject.GetComponent<UIListItem>();
		this.item.AddInputDelegate(OnClick);
		itemName = transform.FindChild("Name").GetComponent<SpriteText>();
		languageItemName = transform.FindChild("Name").GetComponent<LanguageText>();
		itemDescription = transform.FindChild("Description").GetComponent<SpriteText>();
		itemPrice = transform.FindChild("Price").GetComponent<SpriteText>();
		discountPercent = transform.FindChild("Discount/Percent").GetComponent<SpriteText>();
		discount = transform.FindChild("Discount").GetComponent<SimpleSprite>();
		icon = transform.FindChild("Box").GetComponent<SimpleSprite>();
		fullDescription = string.Empty;
		DiscountOff();
	}
	
	/// <summary>
	/// The free-item row is recognised by its name key: the page opens, the reward is marked taken,
	/// the Fairy consumable's count goes up by one and the list is rebuilt, which then leaves the
	/// free-item row out because ItemFromFacebook is set.
	/// </summary>
	private void OnClick(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if(languageItemName.textKey == "FacebookFreeItem")
			{
				GetComponent<WebPage>().Open();
				Profile.ItemFromFacebook = true;
				InventoryDispatcher.getConsumableByType(ItemData.ItemGroup.Fairy).count++;
				InventoryEquipmentManager.Instance.UpdateList();
				// Popup.instance may be unset, hence the check before refreshing its colliders
				// after the rebuild.
				if(Popup.instance)
					Popup.instance.FindColliders();
			}
			else
			{
				popup.ShowPopup(itemID);
			}
		}
	}
	
	public override void Init(string name, string description, string price)
	{
		itemName.Text = name;
		itemDescription.Text = description;
		itemPrice.Text = price;
		// The discount text is reset to "0%" but stays hidden, since this overload does not call
		// DiscountOn.
		discountPercent.Text= "0%";
	}
	
	public void InitAll(string name, string description, string price, string fullDescription, string discount)
	{
		itemName.Text = name;
		itemDescription.Text = description;
		this.fullDescription = fullDescription;
		itemPrice.Text = price;
		discountPercent.Text = discount;
		DiscountOn();
	}
	
	public override void Init(string name, string description)
	{
		itemName.Text = name;
		itemDescription.Text = description;
		itemPrice.Text = string.Empty;
		discountPercent.Text="0%";
	}
	
	public override void Unequip()
	{
	}
	
	public void Init(string name, string description, string price, string discount)
	{
		itemName.Text = name;
		itemDescription.Text = description;
		itemPrice.Text = price;
		discountPercent.Text = discount;
		DiscountOn();
	}
	
	/// <summary>
	/// Only the renderers are toggled, so the discount objects stay active and keep their text.
	/// </summary>
	public void DiscountOn()
	{
		discount.gameObject.GetComponent<MeshRenderer>().enabled = true;
		discountPercent.gameObject.GetComponent<MeshRenderer>().enabled = true;
	}
	
	public void DiscountOff()
	{
		discount.gameObject.GetComponent<MeshRenderer>().enabled = false;
		discountPercent.gameObject.GetComponent<MeshRenderer>().enabled = false;
	}
}
