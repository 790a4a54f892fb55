/*
 * Decides which spawn spots get an enemy and places it there. For each Spot it rolls a
 * Distribution chosen by the character's mode: floor while Running and tree while Flying. On a hit
 * it asks the matching Manager<Enemy> for the next enemy at the spot's world position. The
 * managers and distributions are only built in Start, so Spawn must not run before Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyController : MonoBehaviour {
	private const string LUMBERJACK = "Lumberjack";
	private const string TREECLIMBER = "Treeclimber";
	
	public Enemy treeEnemy;
	
	public Enemy floorEnemy;
	
	private Manager<Enemy> floorManager;
	private Manager<Enemy> treeManager;
	
	private Distribution floorDistribution;
	private Distribution treeDistribution;
	
	private static Quaternion rotation = Quaternion.Euler(new Vector3(0, 270, 0));
	
	private static EnemyController _instance;
	
	public static EnemyController Instance {
		get {
			if(_instance == null) {
				_instance = (EnemyController)Object.FindObjectOfType(typeof(EnemyController));
			}
			return _instance;
		}
	}
	
	void Awake() {
		_instance = this;
	}
	
	// Use this for initialization
	void Start () {
		floorManager = new Manager<Enemy>(floorEnemy, 10, null, rotation);
		floorDistribution = new Distribution();
		
		floorDistribution.Add(LUMBERJACK, 40);
		floorDistribution.Add("None", 60);
		
		treeManager = new Manager<Enemy>(treeEnemy, 10, null, rotation);
		treeDistribution = new Distribution();
		
		treeDistribution.Add(TREECLIMBER, 50);
		treeDistribution.Add("None", 60);
	}
	
	public void Spawn(List<Spot> spots, Vector3 worldPosition) {
		foreach(Spot spot in spots) {
			SpawnSpot spawnSpot = null;
			
			if(Character.Instance.mode == Character.Mode.Running) {
				spawnSpot = Spawn(spot, worldPosition, floorDistribution);
			} else if(Character.Instance.mode == Character.Mode.Flying) {
				spawnSpot = Spawn(spot, worldPosition, treeDistribution);
			} else {
				// Any other mode skips the spot, which also keeps spawnSpot from being null when
				// it is checked below.
				continue;
			}
			
			if(!spawnSpot.spawned) {
				continue;
			}
			
			if(Character.Instance.mode == Character.Mode.Running) {
				floorManager.Next(spawnSpot.worldPosition);
			} else if(Character.Instance.mode == Character.Mode.Flying) {
				treeManager.Next(spawnSpot.worldPosition);
			}
		}
	}
	
	public SpawnSpot Spawn(Spot spot, Vector3 worldPosition, Distribution distribution) {
		SpawnSpot spawnSpot = new SpawnSpot();
		
		string kindOf = distribution.Sort();
		
		// A null pick or the "None" entry leaves spawned false, so the caller places no enemy for
		// this spot.
		if(kindOf == null || kindOf == "None") {
			return spawnSpot;
		}
		
		spawnSpot.spawned = true;
		spawnSpot.kindOf = kindOf;
		
		// The spot's local offset is added to the given world position, so local (2,0,0) with
		// world (100,1,0) gives (102,1,0).
		spawnSpot.worldPosition = spot.localPosition + worldPosition;
		
		return spawnSpot;
	}
}
