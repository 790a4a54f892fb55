/*
 * Holds leaderboard settings as scene-wide fields. Instance searches the scene for a Ranking on
 * first access and caches the result. If none exists, it returns null and searches again on the
 * next access.
 */
using UnityEngine;

public class Ranking : MonoBehaviour {

    public string leaderBoardID;
	public string openFeintAppName;
    public string openFeintKey;
    public string openFeintSecret;
    public string openFeintID;
    public int openFeintOrientation;
    private static Ranking _instance;

	public static Ranking Instance{
		get{
			if (null == _instance){
				_instance = GameObject.FindObjectOfType(typeof(Ranking)) as Ranking;
			}
			return _instance;
		}
	}


	void Awake() {
	
	}

    public void UpdateScore(long _score) {

    }

    public void ShowRanking()
    {
        Debug.Log("\n\n\n[Ranking] - ShowRanking\n\n\n");
    }

}
