/*
 * Asset with normal and enemy spot lists, loaded by Trunk through Resources.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrunkSpotsHolder : ScriptableObject
{
    public List<Spot> normalSpots;
    public List<Spot> enemiesSpots;
}
