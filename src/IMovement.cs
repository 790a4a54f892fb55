/*
 * Contract for a movement controller with mode, speed and acceleration, driven by a pressed flag.
 */
using UnityEngine;

public interface IMovement {
    Character.Mode mode { get; set; }
    Vector3 speed { get; set; }
    Vector3 acceleration { get; set; }

    void Move(bool pressed);
    void OnLevelUpdated(Level level);
    void Reset();
}
