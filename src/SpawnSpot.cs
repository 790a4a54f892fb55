/*
 * A Spot that also tracks a spawn kind, a world position, and whether it has spawned.
 */
using UnityEngine;

public class SpawnSpot : Spot {
  public bool spawned { get; set; }
  public string kindOf;
  public Vector3 worldPosition;

  /// <summary>
  /// Copies only the local position. The other fields get the parameterless defaults.
  /// </summary>
  public SpawnSpot(Spot spot) : this() {
    localPosition = spot.localPosition;
  }

  public SpawnSpot() {
    kindOf = null;
    spawned = false;
    worldPosition = Vector3.zero;
  }
} 
