/*
 * Abstract base for list rows, holding the row's item data and its name, description and icon
 * sprites, with the Init overloads and Unequip left to subclasses.
 */
using UnityEngine;

public abstract class Invetory : MonoBehaviour {
	
	public ItemData itemData;
	public SpriteText itemName { get; set; }
	public SpriteText itemDescription { get; set; }
	public SimpleSprite icon { get; set; }
	
	public abstract void Init(string name, string description, string price);
	public abstract void Init(string name, string description);
	public abstract void Unequip();
}
