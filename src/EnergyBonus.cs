/*
 * A bonus crystal pickup that adds its score, records a bonus pickup, and gives three flight
 * points while flying.
 */
using UnityEngine;

public class EnergyBonus : Pickup {
    public int score;

    protected override void PickupEffect() {
        GameManager.Score(score);
        GameManager.GetPickup(PickUpManager.PickUpType.CrystalBonus);

        if (Character.Instance.mode == Character.Mode.Flying) {
            Character.Instance.flightPoints += 3;
        }
    }
}
