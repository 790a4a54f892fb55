/*
 * Asset holding normal, hard and enemy spot lists; the constructor gives every list an empty
 * instance so none is null.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlatformSpotsHolder : ScriptableObject
{
    public List<Spot> normalSpots;
    public List<Spot> hardSpots;
    public List<Spot> enemiesSpots;

    public PlatformSpotsHolder()
    {
        normalSpots   = new List<Spot>();
        hardSpots     = new List<Spot>();
        enemiesSpots  = new List<Spot>();
    }
}
