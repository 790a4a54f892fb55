/*
 * Keeps the run's score total, starting from zero in Awake, and reports each changed total to
 * GameManager.ScoreUpdated.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {
	private static ScoreManager _instance;

	private int amount;
	
	public static ScoreManager Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = (ScoreManager) FindObjectOfType(typeof(ScoreManager));
			}
			return _instance;
		}
	}
	
	void Awake () {
		_instance = this;
		amount = 0;
	}
	
	public void Score(int score)
	{
		int lastAmount = amount;
		amount += score;
		// A score of 0 leaves the total unchanged and raises no update.
		if(amount == lastAmount) return;
		GameManager.ScoreUpdated(amount);
	}
	
}
