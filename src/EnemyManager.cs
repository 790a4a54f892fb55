/*
 * Tallies the enemies reported by Enemy.Count: neutralized ones, the subset neutralized with
 * byNaturesEssence set, and the rest, with totalEnemies always their sum.
 */
using UnityEngine;

public class EnemyManager : MonoBehaviour {
	private static EnemyManager _instance;
	
	public int neutralizedEnemies;
	public int neutralizedEnemiesByPowerUp;
	public int notNeutralizedEnemies;
	
	public int totalEnemies;
	
	private Character character;
	
	void Awake() {
		_instance = this;
		
		neutralizedEnemies = 0;
		neutralizedEnemiesByPowerUp = 0;
		notNeutralizedEnemies = 0;
		
		totalEnemies = 0;
		
		character = Character.Instance;
	}
	
	public static EnemyManager Instance {
		get {
			if(_instance == null) {
				_instance = (EnemyManager)FindObjectOfType(typeof(EnemyManager));
			}
			return _instance;
		}
	}
	
	public void CountEnemies(Enemy enemy) {
		if(enemy.neutralized) {
			neutralizedEnemies++;
			if(enemy.byNaturesEssence) {
				neutralizedEnemiesByPowerUp++;
			}
		} else {
			notNeutralizedEnemies++;
		}
		totalEnemies++;
	}
	
	public static void Count(Enemy enemy) {
		// Reports are dropped when no EnemyManager can be found in the scene.
		if(Instance) {
			Instance.CountEnemies(enemy);
		}
	}
}
