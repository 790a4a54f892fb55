/*
 * Serialized description of one shop item: its group, texts, icon and two prices. price returns
 * thumbstarPrice when the tstar define is on and normalPrice otherwise.
 */
using UnityEngine;

public class ItemData : MonoBehaviour {
	
	public enum ItemGroup
	{
		Amulet=0,
		Glove=1,
		Mask=2,
		Fairy=3,
		ExtraLife=4,
		Boost1 = 5,
		Boost2 = 6,
		Boost3 = 7
	}
	public ItemData.ItemGroup group;
	public string name;
	public string description;
	public Material icon;
	public float normalPrice;
	public float thumbstarPrice;
	
	public float price {
		get {
			return Defines.CheckDefine(DefineName.tstar) ? thumbstarPrice : normalPrice;
		}
	}
	
}
