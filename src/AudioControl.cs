/*
 * Exposes the inspector-assigned sound sources through a static Instance so other scripts can play
 * them.
 */
using UnityEngine;

public class AudioControl : MonoBehaviour 
{
	public static AudioControl Instance;

	public AudioSource backgroundMusic;
	public AudioSource crystalAudio;
	public AudioSource powerUpAudio;
	public AudioSource colideEnemyAudio;
	public AudioSource missionFeedbackAudio;
	public AudioSource characterDeathAudio;
	public AudioSource landingAudio;
	public AudioSource jumpAudio;
	public AudioSource flyAudio;
	public AudioSource neutralizeEnemyAudio;
	public AudioSource specialAttack;

	// Use this for initialization
	void Start () 
	{
		// Instance is assigned in Start, so it is still null while other objects run Awake.
		Instance = this;
	}
}
