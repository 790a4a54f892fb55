/*
 * A pickup that reports a power-up pickup to the game manager when collected.
 */
using UnityEngine;

public class PowerUp : Pickup {
    protected override void PickupEffect() {
        GameManager.GetPickup(PickUpManager.PickUpType.PowerUp);
    }
}
