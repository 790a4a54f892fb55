using UnityEngine;

public class BackgroundMusic : MonoBehaviour
{
	// The instance for other classes to access this class across scenes.
	private static BackgroundMusic _instance;
	
	// Gets the instance of the background music in other classes.
	public static BackgroundMusic Instance
	{
		get
		{
			if (_instance == null)
			{
				// Lazy lookup covers callers that run before this object's Awake; stays null if no
				// BackgroundMusic exists in the loaded scenes.
				_instance = FindObjectOfType(typeof(BackgroundMusic)) as BackgroundMusic;
			}
			
			return _instance;
		}
	}
	
	// The initialisation of attributes in the global script.
	private void Awake()
	{
		// The latest instance to wake replaces any earlier one.
		_instance = this;
	}
	
	public void PlayClip(AudioClip clip)
	{
		if (transform.audio.clip)
		{
			transform.audio.Stop();
		}
		
		// The old clip is stopped first, so only the new track plays.
		transform.audio.clip = clip;
		transform.audio.Play();
	}
}
