/*
 * Decides which pickup, if any, appears at each spot on a placed platform, and takes it from a
 * pool. Start builds one pool per pickup kind plus weighted distributions. Spawn uses the flying
 * distribution whenever the character is not running, and otherwise the normal or hard one. It
 * draws a kind for each spot and places the next pooled item at the spot's local position plus the
 * given world position. An active tribal mask moves hard-mode weight toward blessed stones and
 * power-ups.
 */
using UnityEngine;
using System.Collections.Generic;

public class PickupController : MonoBehaviour {
    public const string             BLESSED_STONE       = "Blessed";
    public const string             ENERGY              = "Energy";
    public const string             ENERGY_BONUS        = "EnergyBonus";
    public const string             POWER_UP            = "PowerUp";
    public const string             RANDOM_EQUIP        = "RandomEquip";
    /// <summary>
    /// Parallel level thresholds; nothing reads levels or levelIndex.
    /// </summary>
    public int[]                    levels              = new int[] { 300, 600, 900, 1500, 2000 };

    public static PickupController Instance { get; set; }

    public Energy                   energyPrefab;
    public EnergyBonus              energyBonusPrefab;
    public BlessedStone             blessedStonePrefab;
    public PowerUp                  powerUpPrefab;

    private int                     levelIndex;

    /// <summary>
    /// Keyed by the kind constants. Spawn silently skips any drawn kind that has no pool here.
    /// </summary>
    private Dictionary<string, Manager<Pickup>> managers;
    private Dictionary<string, List<SpawnSpot>> spawnSpots;
    private Dictionary<Difficulty, Distribution> distributions;
    private Dictionary<Difficulty, Distribution> defaultDistributions;
    
    private Distribution            flyDistribution;

    public enum                     Difficulty
    {
        NORMAL,
        HARD
    }

    void Start() {
        Instance                    = this;

        managers                    = new Dictionary<string, Manager<Pickup>>();
        distributions               = new Dictionary<Difficulty, Distribution>();
        spawnSpots                  = new Dictionary<string, List<SpawnSpot>>();
        spawnSpots[BLESSED_STONE]   = new List<SpawnSpot>();
        spawnSpots[POWER_UP]        = new List<SpawnSpot>();

        // Pool sizes are 150 each for the frequent crystals and 6 each for the rare items.
        managers.Add(ENERGY,        new Manager<Pickup>(energyPrefab, 150, this.transform));
        managers.Add(ENERGY_BONUS,  new Manager<Pickup>(energyBonusPrefab, 150, this.transform));
        managers.Add(BLESSED_STONE, new Manager<Pickup>(blessedStonePrefab, 6, this.transform));
        managers.Add(POWER_UP,      new Manager<Pickup>(powerUpPrefab, 6, this.transform));

        InitDistributions();
    }

    public void SpawnHard(List<Spot> spots, Vector3 worldPosition) { Spawn(spots, worldPosition, Difficulty.HARD); }

    public void SpawnNormal(List<Spot> spots, Vector3 worldPosition) { Spawn(spots, worldPosition, Difficulty.NORMAL); }

    private void Spawn(List<Spot> spots, Vector3 worldPosition, Difficulty difficulty) {
        foreach (Spot spot in spots) {
            SpawnSpot spawnSpot;

            // Every mode other than Running, including the starting boost, uses the flying
            // distribution.
            if (Character.Instance.mode != Character.Mode.Running) {
                spawnSpot = Spawn(spot, worldPosition, flyDistribution);
            } else {
                spawnSpot = Spawn(spot, worldPosition, distributions[difficulty]);
            }

            // Spots whose draw was NONE or null get nothing.
            if (!spawnSpot.spawned) { continue; }

            Manager<Pickup> manager;
            if(managers.TryGetValue(spawnSpot.kindOf, out manager)) {
                manager.Next(spawnSpot.worldPosition);
            }
        }    
    }

    public SpawnSpot Spawn(Spot spot, Vector3 worldPosition, Distribution distribution) {
        SpawnSpot spawnSpot = new SpawnSpot(spot);
        
        string sorted = distribution.Sort();
        // On NONE or null the result keeps spawned false and has no kind or position set.
        if (sorted == null || sorted == Distribution.NONE) {
            return spawnSpot;
        }

        spawnSpot.spawned = true;
        spawnSpot.kindOf = sorted;
        // Spot positions are local to the platform. Example: local (2,1,0) with world position
        // (100,0,0) gives (102,1,0).
        spawnSpot.worldPosition = spot.localPosition + worldPosition;

        return spawnSpot;
    }

    void InitDistributions() {
        defaultDistributions = new Dictionary<Difficulty, Distribution>();
        
        CreateFlyingDistribution();
        CreateNormalDistribution();
        CreateHardDistribution();
    }

    public void CreateFlyingDistribution() {
        flyDistribution = new Distribution();
        flyDistribution.Add(ENERGY,         35);
        flyDistribution.Add(ENERGY_BONUS,   65);
        // The weights 35, 65 and 0 sum to 100.
        flyDistribution.Add(Distribution.NONE, 0);    
    }

    public void CreateNormalDistribution() {
        Distribution normal = new Distribution();
        normal.Add(ENERGY,          78);
        normal.Add(ENERGY_BONUS,    8);
        // The weights 78, 8 and 14 sum to 100.
        normal.Add(Distribution.NONE,  14);

        distributions.Add(Difficulty.NORMAL, normal);
    }

    public void CreateHardDistribution() {
        // The increment is added to both rare kinds and taken twice from ENERGY_BONUS, so the
        // total stays 100. Example: inc 4 gives 7, 9, 64 and 20. The bonus weight stays
        // non-negative only while inc is at most 36.
        int inc = GetPowerUpInc();

        Distribution hard = new Distribution();
        hard.Add(BLESSED_STONE,     3 + inc);
        hard.Add(POWER_UP,          5 + inc);
        hard.Add(ENERGY_BONUS,      72 - inc * 2);
        hard.Add(Distribution.NONE,    20);

        // Dictionary.Add throws on a duplicate key, so any earlier hard entry is removed first.
        // This lets the method run again to rebuild the entry with a new increment.
        if (distributions.ContainsKey(Difficulty.HARD)) { distributions.Remove(Difficulty.HARD); }
        distributions.Add(Difficulty.HARD, hard);
        print(distributions[Difficulty.HARD]);
    }

    private int GetPowerUpInc() {
        int powerUpInc = 0;

        // Returns 0 unless the tribal mask reports itself activated. In that case it returns the
        // mask's ProbabilityIncreased.
        if (AvatarChangesManager.Instance.tribalMask.Activated()) {
            powerUpInc = ((TribalMask)AvatarChangesManager.Instance.tribalMask).ProbabilityIncreased;
        }

        return powerUpInc;
    }
}
