/*
 * Chooses which equipment abilities the character has. Awake activates the equipped item, and an
 * item picked up during play replaces it at level 5. SelectAttackWeapon switches between
 * NaturesTouch and NaturesDash according to flight mode, the picked item and the equipped item.
 * The static helpers reach the scene instance through Instance to toggle the hit visual,
 * NaturesEssence, starting boost, extra life and continue.
 */
using UnityEngine;

public class AvatarChangesManager : MonoBehaviour
{
	private static AvatarChangesManager _instance;

	public ReviveEffect reviveEffect;
	public GameObject visualHit;
	public AvatarChange naturesEssence;
	public NaturesTouch naturesTouch;
	public EquipInGame naturesDash;
	public EquipInGame tribalMask;
	public EquipInGame startingBoost;

	/// <summary>
	/// Falls back to FindObjectOfType when read before this object's Awake has set _instance.
	/// </summary>
	public static AvatarChangesManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(AvatarChangesManager)) as AvatarChangesManager;
			}
			return _instance;
		}
	}

	// Use this for initialization
	void Awake ()
	{
		_instance = this;
		equippedEquipment = InventoryDispatcher.getEquippedEquipment();

		// With nothing equipped only the touch skill is enabled, at level 0.
		if (!equippedEquipment)
		{
			NaturesTouch.Instance.EnableSkill(0);
			return;
		}
		ActiveEquippedItem(equippedEquipment.group, equippedEquipment.level);
	}

	private EquipmentItemData equippedEquipment;

	private bool equipmentPicked = false;
	private ItemData.ItemGroup equipmentPickedGroup;

	public void EquipmentPicked (ItemData.ItemGroup group)
	{
		equipmentPicked = true;
		equipmentPickedGroup = group;
		// A pickup always activates at level 5, whatever level is equipped.
		ActiveEquippedItem(equipmentPickedGroup, 5);
		if (group == ItemData.ItemGroup.Mask)
		{
			PickupController.Instance.CreateHardDistribution();
		}
	}

	public void ActiveEquippedItem (ItemData.ItemGroup group, int level)
	{
		// All three abilities are switched off first, so only the chosen group's ability ends up
		// active; any other group leaves them all off.
		DisableAllEquips();
		switch (group)
		{
			case ItemData.ItemGroup.Glove:						
				NaturesTouch.Instance.EnableSkill(level);
				break;
			case ItemData.ItemGroup.Amulet:
				NaturesDash.Instance.Active(level);
				break;
			case ItemData.ItemGroup.Mask:
				tribalMask.Active(level);
				NaturesTouch.Instance.EnableSkill(0);
				break;
		}
	}

	public void DisableAllEquips ()
	{
		NaturesTouch.Instance.DisableSkill();
		NaturesDash.Instance.Desactive();
		tribalMask.Desactive();
	}

	public void DisableChanges ()
	{
		DisableNaturesEssence();
	}

	public void SelectAttackWeapon ()
	{
		// Order of precedence: flying always uses touch at level 0; then a picked non-Mask item at
		// level 5; then an equipped Amulet's dash; otherwise touch at the equipped level, or 0
		// with nothing equipped. E.g. an equipped Glove at level 3 while running with no pickup
		// gives touch level 3.
		if (Character.Instance.mode == Character.Mode.Flying)
		{
			EnableNaturesTouch(0);
			return;
		}
		if (equipmentPicked && equipmentPickedGroup != ItemData.ItemGroup.Mask)
		{
			switch (equipmentPickedGroup)
			{
				case ItemData.ItemGroup.Amulet:
					EnableNaturesDash(5);
					break;
				case ItemData.ItemGroup.Glove:
					EnableNaturesTouch(5);
					break;
			}
			return;
		}
		if (equippedEquipment && equippedEquipment.group == ItemData.ItemGroup.Amulet)
			EnableNaturesDash(equippedEquipment.level);
		else
			EnableNaturesTouch((equippedEquipment) ? equippedEquipment.level : 0);
		
	}

	private void EnableNaturesTouch (int level)
	{
		NaturesTouch.Instance.EnableSkill(level);
		NaturesDash.Instance.Desactive();
	}

	private void EnableNaturesDash (int level)
	{
		NaturesTouch.Instance.DisableSkill();
		NaturesDash.Instance.Active(level);
	}

	public static void EnableVisualHit ()
	{
		Instance.visualHit.active = true;
	}

	public static bool NaturesEssenceEnabled ()
	{
		return Instance.naturesEssence.active;
	}

	public static void DisableNaturesEssence ()
	{
		Instance.naturesEssence.Disable();
	}

	public static void EnableNaturesEssence ()
	{
		Instance.naturesEssence.Enable();		
	}
	
	public static void EnableNaturesEssence (float lifeTime)
	{
		NaturesEssence ns = (NaturesEssence) Instance.naturesEssence;
		ns.Enable(lifeTime);		
	}

	public static void EnableExtraLife (int newLive)
	{
		LifeManager.Instance.SetMaxLife(newLive);
	}

	
	public static void EnableStartingBoost (int level)
	{
		Instance.startingBoost.Active(level);
	}

	public static void EnableContinue (bool useNow)
	{
		// Using it spends one fairy item, saves and revives, then clears hasContinue; otherwise it
		// only marks a continue as available.
		if (useNow && LifeManager.Instance.hasContinue)
		{
			HUDConsumableItensControl.Instance.GetFairyItem().count -= 1;
			Profile.Save();
		
			GameManager.Revive();
			LifeManager.Instance.hasContinue = false;
		} else
		{
			LifeManager.Instance.hasContinue = true;
		}
	}
}
