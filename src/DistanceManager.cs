/*
 * Accumulates how far the character has moved forward along x since the last baseline. Update
 * samples the position at most once per GameManager.UpdateTime seconds and reports the whole-unit
 * total through GameManager.DistanceUpdated. NewInitPosition sets that baseline, and Awake calls
 * it once, so Character.Instance and its myTransform must already exist when this Awake runs.
 */
using UnityEngine;

public class DistanceManager : MonoBehaviour {
	private Character character;
	
	private static DistanceManager _instance;
	
	[HideInInspector]
	public float initPosition;

	private float lastPosition;
	private float amount;
	private float timePassed;
	
	public static DistanceManager Instance {
		get {
			if(_instance == null) {
				_instance = (DistanceManager)FindObjectOfType(typeof(DistanceManager));
			}
			return _instance;
		}
	}
	
	public int Amount {
		get {
			return (int)amount;
		}
	}
	
	public float LastPosition {
		set {
			lastPosition = value;
		}
	}
	
	void Awake() {
		_instance = this;
		character = Character.Instance;
		
		NewInitPosition();
	}
	
	void Update() {
		timePassed += Time.deltaTime;
		if(timePassed < GameManager.UpdateTime) {
			return;
		}
		timePassed = 0;
		UpdateDistance();
	}
	
	public void NewInitPosition() {
		initPosition = Character.Instance.myTransform.position.x;
		lastPosition = initPosition;
		amount = 0;
	}
	
	public void UpdateDistance() {
		if(GameManager.isPaused()) {
			return;
		}
		
		// Only forward progress counts: going from lastPosition 10 to x 13.5 adds 3.5, while a
		// move back to 8 returns early and leaves lastPosition at 10.
		float result = Character.Instance.myTransform.position.x - lastPosition;
		if(result < 0) {
			return;
		}
		
		amount += result;
		
		lastPosition = Character.Instance.myTransform.position.x;
		
		GameManager.DistanceUpdated(Amount);
	}
}
