/*
 * A pickup that reports a blessed stone to the game manager when collected.
 */
using UnityEngine;

public class BlessedStone : Pickup {
    protected override void PickupEffect() {
        GameManager.BlessedStonePicked();
    }
}
