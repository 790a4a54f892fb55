/*
 * Looks up item data components placed under this object and answers queries over them. Every
 * query rebuilds its list from the children through GetComponentsInChildren, so nothing is cached
 * and each result reflects the hierarchy at call time. getAvailableEquipments combines two
 * per-group searches: the highest-level bought piece and the lowest-level unbought piece, for each
 * of Glove, Mask and Amulet. The static methods reach the component through the lazily found
 * singleton.
 */
using UnityEngine;
using System.Collections.Generic;


public class InventoryDispatcher:MonoBehaviour
{
	#region Singleton
	private static InventoryDispatcher _instance;
	/// <summary>
	/// Falls back to FindObjectOfType when called before Awake has run; it yields null if no such
	/// component is in the scene.
	/// </summary>
	public static InventoryDispatcher Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = (InventoryDispatcher)FindObjectOfType(typeof(InventoryDispatcher));
			}
			return _instance;
		}
	}
	
	void Awake()
	{
		_instance  = this;
	}
	#endregion
		
	
	
	/// <summary>
	/// Returns the first equipped item in child order, so any later item also flagged equipped is
	/// ignored; null when none is equipped.
	/// </summary>
	public static EquipmentItemData getEquippedEquipment()
	{
		List<EquipmentItemData> list = getEquipmentList();
		foreach(EquipmentItemData item in list)
		{
			if(item.equipped)
			{
				return item;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Keeps the bought item with the strictly greatest level in the group, so on equal levels the
	/// earlier child wins; for example, bought levels 1, 3, 3 give the first level-3 item.
	/// </summary>
	private static EquipmentItemData getLastItemBought(ItemData.ItemGroup groupName)
	{
		List<EquipmentItemData> list = Instance._getEquipmentList();
		EquipmentItemData item = null;
		
		for(int i=0; i<list.Count; ++i)
		{
			if(list[i].group == groupName)
			{
				if(list[i].bought)
				{
					if(item == null)
					{
						item = list[i];
					}
					else
					{
						if(list[i].level > item.level)
						{
							item = list[i];
						}
					}
				}
			}
		}
				
		return item;
	}
	
	/// <summary>
	/// Mirrors getLastItemBought: lowest level among unbought items, ties going to the earlier
	/// child, and null once every item in the group is bought.
	/// </summary>
	private static EquipmentItemData getNextAvailableItem(ItemData.ItemGroup groupName)
	{
		List<EquipmentItemData> list = Instance._getEquipmentList();
		EquipmentItemData item = null;
		
		for(int i=0; i<list.Count; ++i)
		{
			if(list[i].group == groupName)
			{
				if(!list[i].bought)
				{
					if(item == null)
					{
						item = list[i];
					}
					else
					{
						if(list[i].level < item.level)
						{
							item = list[i];
						}
					}
				}
			}
		}
		
		return item;
	}
	
	
	/// <summary>
	/// Order matters to the list built from this result: bought Glove, Mask and Amulet items come
	/// first, then the next purchasable ones in the same group order, so at most six entries.
	/// </summary>
	public static List<EquipmentItemData> getAvailableEquipments()
	{
		List<EquipmentItemData> returnList = new List<EquipmentItemData>();
		
		EquipmentItemData item = getLastItemBought(ItemData.ItemGroup.Glove);
		if(item != null)
		{
			returnList.Add(item); 
		}
		
		item = getLastItemBought(ItemData.ItemGroup.Mask);
		if(item != null)
		{
			returnList.Add(item); 
		}
		
		item = getLastItemBought(ItemData.ItemGroup.Amulet);
		if(item != null)
		{
			returnList.Add(item); 
		}
		
		
		item = getNextAvailableItem(ItemData.ItemGroup.Glove);
		if(item != null)
		{
			returnList.Add(item); 
		}
		
		item = getNextAvailableItem(ItemData.ItemGroup.Mask);
		if(item != null)
		{
			returnList.Add(item); 
		}
		
		item = getNextAvailableItem(ItemData.ItemGroup.Amulet);
		if(item != null)
		{
			returnList.Add(item); 
		}
		
		return returnList;
	}
	
	/// <summary>
	/// Returns the first consumable of the group in child order, or null.
	/// </summary>
	public static ConsumableItemData getConsumableByType(ItemData.ItemGroup itemGroup)
	{
		List<ConsumableItemData> list = Instance._getConsumableList();
		for(int i=0; i<list.Count; i++)
		{
			if(list[i].group == itemGroup)
			{
				return list[i];	
			}			
		}
		return null;
	}
	
	public static List<ConsumableItemData> getConsumableList()
	{
		return Instance._getConsumableList();
	}
	
		
	public static List<EquipmentItemData> getEquipmentList()
	{
		return Instance._getEquipmentList();
	}
	
	/// <summary>
	/// Copies the child array into a new list, so each caller gets its own list.
	/// </summary>
	private List<EquipmentItemData> _getEquipmentList()
	{
		List<EquipmentItemData> list = new List<EquipmentItemData>();
		EquipmentItemData[] array = transform.GetComponentsInChildren<EquipmentItemData>();
		
		foreach(EquipmentItemData item in array)
		{
			list.Add(item);
		}
		
		return list;
	}
	
	private List<ConsumableItemData> _getConsumableList()
	{
		List<ConsumableItemData> list = new List<ConsumableItemData>();
		ConsumableItemData[] array = transform.GetComponentsInChildren<ConsumableItemData>();
		
		foreach(ConsumableItemData item in array)
		{
			list.Add(item);
		}
		
		return list;
	}
}
