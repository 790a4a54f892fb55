/*
 * A crystal pickup that adds its score, records a crystal pickup, and gives one flight point while
 * flying.
 */
using UnityEngine;

public class Energy : Pickup {
    public int score;

    void Update() {

    }

    protected override void PickupEffect() {
        GameManager.Score(score);
        GameManager.GetPickup(PickUpManager.PickUpType.Crystal);

        if (Character.Instance.mode == Character.Mode.Flying) {
            Character.Instance.flightPoints++;
        }
    }
}
