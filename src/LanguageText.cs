using UnityEngine;

/// <summary>
/// Shows the text of textKey in the SpriteText beside it.
/// </summary>
public class LanguageText : MonoBehaviour 
{
	public string textKey;
	private bool initialized;
	
	void Start()
	{
		// A text already set through Init may have been added to, so it is not set again.
		if(!initialized)
		{
			Init();
		}
	}
	
	public void Init()
	{
		initialized = true;
		GetComponent<SpriteText>().Text = LanguageManager.GetText(textKey);
	}
	
	public void UpdateTextKey(string key)
	{
		textKey = key;
		Init();
	}
}
