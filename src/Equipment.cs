/*
 * UI row for one equipment item. Awake finds the child widgets by the names Button, Checkbox, Name
 * and Description and hooks the button's input. A tap flips the item's equipped flag. When
 * equipping, it first calls UnequipAll on InventoryEquipmentManager. Equip and Unequip also set
 * the button's toggle state, which a tap leaves unchanged.
 */
using UnityEngine;

public class Equipment : Invetory {
	
	public UIStateToggleBtn button;
	
	public AvatarChange equipEffect { get; set; }
	
	public Checkbox checkbox { get; set; }
	
	/// <summary>
	/// Casts itemData to EquipmentItemData on each access. If itemData holds anything else, the
	/// cast yields null and reading or writing equipped throws.
	/// </summary>
	private bool ItemDataEquipped {
		get { 
			EquipmentItemData item = itemData as EquipmentItemData;
			return item.equipped; 
		}
		set {
			EquipmentItemData item = itemData as EquipmentItemData;
			item.equipped = value;
		}
	}
	
	// Use this for initialization
	void Awake () {
		itemData = this.GetComponent<Invetory>().itemData;
		button = this.transform.FindChild("Button").GetComponent<UIStateToggleBtn>();
		checkbox = this.transform.FindChild("Checkbox").GetComponent<Checkbox>();
		itemName = this.transform.FindChild("Name").GetComponent<SpriteText>();
		itemDescription = this.transform.FindChild("Description").GetComponent<SpriteText>();
		icon = this.transform.FindChild("Checkbox").GetComponent<SimpleSprite>();
		button.AddInputDelegate( OnClick );
	}
	
	void OnClick ( ref POINTER_INFO ptr ) { 
		// Only taps count, so press, release and move events leave the equipped flag unchanged.
		if ( ptr.evt != POINTER_INFO.INPUT_EVENT.TAP )
			return;
	
		if ( ItemDataEquipped == true ) { 
			ItemDataEquipped = false;
		} else {
			InventoryEquipmentManager.Instance.UnequipAll();
			ItemDataEquipped = true;
		}
	}
	
	public override void Init (string name, string description) {
		itemName.Text = name;
		itemDescription.Text = description;
	}
	
	public override void Init (string name, string description, string price) {
		itemName.Text = name;
		itemDescription.Text = description;
	}
	
	public void Equip() {
		ItemDataEquipped = true;
		button.SetToggleState("Unequip");
	}
	
	public override void Unequip() {
		ItemDataEquipped = false;
		button.SetToggleState("Equip");
	}
	
}
