/*
 * Drives one enemy's animation and scoring state. Awake caches components, starts the looping idle
 * and builds the weighted list of clips. Hide parks the enemy inactive at GameManager.Limbo, and
 * Reset reactivates it at a position with a freshly picked clip and cleared flags. Die plays the
 * death clip and reports the enemy to EnemyManager. The neutralized, byNaturesEssence and
 * wasCounted flags are shared with Count, so each life is tallied once.
 */
using UnityEngine;

public class Enemy : MonoBehaviour, IManaged {
	private const string CUT = "cut";
	private const string IDLE1 = "idle1";
	private const string IDLE2 = "idle2";
	private const string IDLE3 = "idle3";
	private const string DEATH = "death";
	
	private const string TREECLIMBER_IDLE = "dangle";
	
	private static Enemy _instance;
	
	public bool treeClimber;
	private Distribution distribution;
	
	public GameObject capsuleFire;
	
	public bool neutralized;
	public bool byNaturesEssence;
	private bool wasCounted;
	
	public Transform myTransform {
		get;
		set;
	}
	
	public Animation myAnimation {
		get;
		set;
	}
	
	public GameObject myGameObject {
		get;
		set;
	}
	
	private Collider hitCollider {
		get;
		set;
	}
	
	void Awake() {
		_instance = this;
		
		hitCollider = GetComponentInChildren<CharacterHit>().collider;
		
		myAnimation = animation;
		
		myTransform = transform;
		
		myGameObject = myTransform.gameObject;
		
		myAnimation.wrapMode = WrapMode.Loop;
		
		if(treeClimber) {
			myAnimation.Play(TREECLIMBER_IDLE);
		} else {
			myAnimation.Play(CUT);
		}
		
		// Death is the only clip set to play once; every other clip inherits the looping wrap mode
		// set above.
		myAnimation[DEATH].wrapMode = WrapMode.Once;
		
		distribution = new Distribution();
		
		if(treeClimber) {
			// Tree climbers have a single entry, so every Reset plays the dangle clip; ground
			// enemies get four entries weighted 25 each.
			distribution.Add(TREECLIMBER_IDLE, 100);
		} else {
			distribution.Add(CUT, 25);
			distribution.Add(IDLE1, 25);
			distribution.Add(IDLE2, 25);
			distribution.Add(IDLE3, 25);
		}
		
		wasCounted = false;
		neutralized = false;
		byNaturesEssence = false;
	}
	
	public void Hide() {
		myGameObject.SetActiveRecursively(false);
		
		myTransform.position = GameManager.Limbo;
	}
	
	public void Reset(Vector3 position, Quaternion rotation) {
		myGameObject.SetActiveRecursively(true);
		
		rigidbody.isKinematic = false;
		hitCollider.enabled = true;
		
		string kindOf = distribution.Sort();
		myAnimation.Play(kindOf);
		
		myTransform.position = position;
		
		wasCounted = false;
		neutralized = false;
		byNaturesEssence = false;
	}
	
	public void Die(bool naturesEssenceEnabled) {
		AudioControl.Instance.neutralizeEnemyAudio.Play();;
		
		byNaturesEssence = naturesEssenceEnabled;
		neutralized = true;
		
		myAnimation.Play(DEATH);
		
		hitCollider.enabled = false;
		
		Count();
	}
	
	public static Enemy Instance {
		get {
			if(_instance == null) {
				_instance = (Enemy)Object.FindObjectOfType(typeof(Enemy));
			}
			return _instance;
		}
	}
	
	public void Count() {
		// wasCounted makes repeated Count calls report the enemy only once, until Reset clears the
		// flag for its next life.
		if(!wasCounted) {
			EnemyManager.Count(this);
			wasCounted = true;
		}
	}
}
