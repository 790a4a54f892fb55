/*
 * A pickup that hands out equipment groups in a fixed rotation. Each pickup advances a counter
 * stored in the profile.
 */
using UnityEngine;

public class RandomEquip : Pickup {
    static ItemData.ItemGroup[] randomEquips = new ItemData.ItemGroup[] { ItemData.ItemGroup.Glove, ItemData.ItemGroup.Mask, ItemData.ItemGroup.Amulet };

    /// <summary>
    /// Allowed only while the stored counter is at most 5 and no equipment is equipped.
    /// </summary>
    public static bool UseRandomEquipInGame() {//Need to have no Equipment set
        return (Profile.LastRandomEquipPicked <= 5 && !InventoryDispatcher.getEquippedEquipment());
    }

    public static ItemData.ItemGroup GetRandomEquip()
    {
        int next = Profile.LastRandomEquipPicked + 1;
        Profile.LastRandomEquipPicked = next;

        // Counter 1 gives Mask, 2 gives Amulet and 3 gives Glove, repeating in a cycle of three.
        return randomEquips[next % randomEquips.Length];
    }

    protected override void PickupEffect() {
        ItemData.ItemGroup itemGroup = GetRandomEquip();

        AvatarChangesManager.Instance.EquipmentPicked(itemGroup);
        RandomEquipInfo.Instance.Show(itemGroup);
    }
}
