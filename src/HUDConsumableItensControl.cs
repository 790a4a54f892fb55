/*
 * Runs the row of consumable item buttons on the HUD. The first Show loads the inventory, binds
 * each owned boost or extra life to its button and centres the visible ones; later calls only make
 * them visible again. Using an item calls AvatarChangesManager according to its group, then a
 * coroutine removes that group's buttons after a delay and re-centres the rest. The extra life
 * group is also hidden five seconds after every Show.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HUDConsumableItensControl : MonoBehaviour
{
	public enum GroupName
	{
		NULL,
		STARTING_BOOST1,
		STARTING_BOOST2,
		STARTING_BOOST3,
		EXTRA_LIFE
	}
	
	public static HUDConsumableItensControl instance;

	public HUDConsumableItem extraLife;
	public HUDConsumableItem startingBoost1;
	public HUDConsumableItem startingBoost2;
	public HUDConsumableItem startingBoost3;

	private Transform myTransform;

	public float extraLifeTime;
	
	public float buttonDistance = 0.2f;

	public float hidePosition;
	public float showPosition;
	public float moveSpeed;

	List<ConsumableItemData> items;

	List<HUDConsumableItem> visibleItems;

	Dictionary<GroupName, List<HUDConsumableItem>> groupedItems;

	private ConsumableItemData fairyItem;

	private bool showing;

	//Singleton
	public static HUDConsumableItensControl Instance
	{
		get
		{
			if(!instance)
			{
				instance = (HUDConsumableItensControl)FindObjectOfType(typeof (HUDConsumableItensControl));
			}
			
			return instance;
		}
	}
	
	public ConsumableItemData GetFairyItem()
	{
		return fairyItem;
	}
	
	void Awake()
	{
		instance = this;

		myTransform = transform;

		// Both positions are given as fractions of screen height; with 0.8 and a Screen.height of
		// 600, showPosition becomes 480. The panel starts at 1.2 screen heights.
		showPosition *= Screen.height;
		hidePosition *= Screen.height;


		myTransform.position = new Vector3(0, Screen.height*1.2f, 10);

		groupedItems = new Dictionary<GroupName, List<HUDConsumableItem>>();
		// The NULL group gets no entry, so groupedItems must not be indexed with it; UseItem
		// checks for NULL before calling WaitAndHideGroup.
		groupedItems.Add(GroupName.EXTRA_LIFE, new List<HUDConsumableItem>());
		groupedItems.Add(GroupName.STARTING_BOOST1, new List<HUDConsumableItem>());
		groupedItems.Add(GroupName.STARTING_BOOST2, new List<HUDConsumableItem>());
		groupedItems.Add(GroupName.STARTING_BOOST3, new List<HUDConsumableItem>());

		groupedItems[GroupName.EXTRA_LIFE].Add(extraLife);
		groupedItems[GroupName.STARTING_BOOST1].Add(startingBoost1);
		groupedItems[GroupName.STARTING_BOOST2].Add(startingBoost2);
		groupedItems[GroupName.STARTING_BOOST3].Add(startingBoost3);

	}
	
	public void Show()
	{
		showing = true;

		WaitAndHideGroup(GroupName.EXTRA_LIFE, 5, false);

		// items is null only before the first Show; after that the inventory is not reloaded and
		// the current visibleItems are simply shown again.
		if(items != null)
		{
			foreach(HUDConsumableItem item in visibleItems)
			{
				item.Visible = true;
			}

			return;
		}
		
		items = InventoryDispatcher.getConsumableList();

		visibleItems = new List<HUDConsumableItem>();

		foreach(ConsumableItemData i in items)
		{
			// Items with no count are skipped, so their buttons never join visibleItems.
			if(i.count <= 0)
				continue;

			switch (i.group)
			{
			case ItemData.ItemGroup.ExtraLife:
				extraLife.itemData = i;

				TestBoughtItem(extraLife, i.count);

				break;
			case ItemData.ItemGroup.Boost1:
				startingBoost1.itemData = i;

				TestBoughtItem(startingBoost1, i.count);
				break;
			case ItemData.ItemGroup.Boost2:
				startingBoost2.itemData = i;
				TestBoughtItem(startingBoost2, i.count);
				break;
			case ItemData.ItemGroup.Boost3:
				startingBoost3.itemData = i;
				TestBoughtItem(startingBoost3, i.count);
				break;
			//Fairy
			case ItemData.ItemGroup.Fairy:
				// Owning a fairy stores its data and calls EnableContinue(false); it gets no
				// button in the row.
				fairyItem = i;
				AvatarChangesManager.EnableContinue(false);
				break;

			default:
				break;
			}
		}

		AlignItems();

	}
	
	public void Hide()
	{
		if(!showing)
			return;

		showing = false;

		foreach(HUDConsumableItem item in visibleItems)
		{
			item.Visible = false;
		}
	}

	public void UseItem(HUDConsumableItem item)
	{
		UseItem(item, null);
	}

	/// <summary>
	/// FindGroupName returns NULL for an item outside the four groups, which falls to the default
	/// branch and enables continue with no hide. The four groups read parameters[0] as an int, so
	/// the one-argument overload, which passes null, suits only that default case.
	/// </summary>
	public void UseItem(HUDConsumableItem item, object[] parameters)
	{
		//Identify item to group
		GroupName groupName = FindGroupName(item);

		switch (groupName)
		{
		case GroupName.EXTRA_LIFE:
			AvatarChangesManager.EnableExtraLife((int)parameters[0]);
			break;
		case GroupName.STARTING_BOOST1:
			AvatarChangesManager.EnableStartingBoost((int)parameters[0]);
			break;
		case GroupName.STARTING_BOOST2:
			AvatarChangesManager.EnableStartingBoost((int)parameters[0]);
			break;
		case GroupName.STARTING_BOOST3:
			AvatarChangesManager.EnableStartingBoost((int)parameters[0]);
			break;
		default:
			AvatarChangesManager.EnableContinue(true);
			break;
		}
		
		if(groupName != GroupName.NULL)
		{
			WaitAndHideGroup(groupName, 1.5f, true);
		}
	}

	private void AlignItems()
	{
		int count = visibleItems.Count;

		float buttonDist = Screen.width*buttonDistance;

		// The row is centred on zero: with three items, a Screen.width of 1000 and buttonDistance
		// 0.2, the spacing is 200 and the alignments are -200, 0 and 200.
		float endPos = -((count-1)*buttonDist/2);

		float currPos = endPos;

		for(int j = 0;j<count; j++)
		{
			HUDConsumableItem item = visibleItems[j];
			item.Alignment = currPos;

			currPos += buttonDist;

		}
	}

	private void WaitAndHideGroup(GroupName groupName, float time, bool disable)
	{
		List<HUDConsumableItem> group = groupedItems[groupName];

		if(group == null)
			return;

		if(disable)
		{
			foreach(HUDConsumableItem itemInGroup in group)
			{
				itemInGroup.Playable = false;
			}
		}

		// StartCoroutine by name takes a single argument, so the group and the delay are packed
		// into one object array for HideGroup.
		StartCoroutine("HideGroup", new object[] {group, time});
	}



	IEnumerator HideGroup(object[] param)
	{
		yield return new WaitForSeconds((float)param[1]);

		List<HUDConsumableItem> group = (List<HUDConsumableItem>)param[0];

		foreach(HUDConsumableItem item in group)
		{
			visibleItems.Remove(item);
			item.Visible = false;
		}

		AlignItems();
	}



	void TestBoughtItem(HUDConsumableItem item, int amount)
	{
		if(amount <= 0)
			return;

		item.BoughtItem(amount);
		
		// The Contains check keeps an item from being listed twice.
		if(!visibleItems.Contains(item))
			visibleItems.Add(item);
	}

	GroupName FindGroupName(HUDConsumableItem item)
	{
		GroupName name = GroupName.NULL;

		bool breakAll = false;

		foreach(KeyValuePair<GroupName, List<HUDConsumableItem>> group in groupedItems)
		{
			if(breakAll)
				break;

			foreach(HUDConsumableItem itemInGroup in group.Value)
			{
				if(itemInGroup == item)
				{
					name = group.Key;
					breakAll = true;
					break;
				}
			}
		} 

		return name;
	}
}
