/*
 * Holds the current run's score and distance behind static accessors that return 0 and ignore
 * writes while no GameResult is in the scene. It also measures elapsed game time from the first
 * level load.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameResult : MonoBehaviour {
	private int distance;
	private int score;
	
	private List<Mission> missions;
	
	private static GameResult _instance;
	
	private float startTime;
	
	private static GameResult Instance {
		get {
			if(_instance == null) {
				_instance = (GameResult)FindObjectOfType(typeof(GameResult));
			}
			return _instance;
		}
	}
	
	void Awake () {
		_instance = this;
	}
	
	void OnApplicationQuit () {
		_instance = null;
	}
	
	private void Clear() {
		score = 0;
		distance = 0;
	}
	
	/// <summary>
	/// Unlike the other accessors this checks _instance directly, so it never searches the scene.
	/// </summary>
	public static void Reset() {
		if(_instance == null) {
			return;
		}
		_instance.Clear();
	}
	
	public static int Score {
		get {
			if(Instance == null) {
				return 0;
			}
			return Instance.score;
		}
	}
	
	public static int Distance {
		get {
			if(Instance == null) {
				return 0;
			}
			return Instance.distance;
		}
	}
	
	public static int Crystals {
		get {
			if(Instance == null) {
				return 0;
			}
			return Instance.score;
		}
	}
	
	public static void RegisterScore(int score) {
		if(Instance == null) {
			return;
		}
		Instance.score = score;
	}
	
	public static void RegisterDistance(int distance) {
		if(Instance == null) {
			return;
		}
		Instance.distance = distance;
	}
	
	public static float GameTime {
		get {
			if(Instance == null) {
				return 0;
			} else {
				// startTime is set only on the first level load; a load at 12 s read at Time.time
				// 75.5 gives 63.5 seconds.
				return Time.time - Instance.startTime;
			}
		}
	}
	
	void OnLevelWasLoaded(int level) {
		if(startTime == 0) {
			startTime = Time.time;
		}
	}
}
