/*
 * Sound option screen: Start applies the saved sound setting to the listener volume and toggle
 * button, and EnableSound flips that setting. OnEnable also flips sound each time the object is
 * re-enabled after Start, unless mustIgnoreOnEnable is set, which suppresses exactly one flip.
 */
using UnityEngine;

public class Options : MonoBehaviour 
{
	#region Singleton
	private static Options _instance;
	public static Options Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = (Options)FindObjectOfType(typeof(Options));
			}
			return _instance;
		}
	}
	
	void Awake()
	{
		_instance  = this;
	}
	#endregion
	
	public UIStateToggleBtn toogleBtn;
	bool started;
	
	/// <summary>
	/// Toggles rather than only enabling: sound on turns off and off turns on, keeping volume,
	/// profile and button state together.
	/// </summary>
	public void EnableSound()
	{
		if(!Profile.SoundEnabled)
		{
			AudioListener.volume = 1;
			Profile.SoundEnabled = true;
			toogleBtn.SetToggleState("ON");
		}
		else
		{
			AudioListener.volume = 0;
			Profile.SoundEnabled = false;
			
			toogleBtn.SetToggleState("OFF");
		}
		
		FlurryAgent.logEvent("Enable Sound");
	}
	
	public void Quit()
	{
		Application.Quit ();
	}
	
	
	public bool mustIgnoreOnEnable;
	void OnEnable()
	{
		if(mustIgnoreOnEnable)
		{
			mustIgnoreOnEnable = false;
			return;
		}
		
		// started keeps the enable that comes before Start from toggling the sound.
		if(started)
			EnableSound();
	}
	
	void Start () 
	{
		if(!Profile.SoundEnabled)
		{
			AudioListener.volume = 0;
			
			toogleBtn.SetToggleState("OFF");
		}
		else
		{
			AudioListener.volume = 1;
			
			toogleBtn.SetToggleState("ON");
		}
		
		started = true;
	}
}
