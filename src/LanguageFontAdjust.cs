using UnityEngine;

/// <summary>
/// Scales the SpriteText beside it by the language's "FontScale" entry.
/// </summary>
public class LanguageFontAdjust : MonoBehaviour 
{
	private float baseSize = -1;
	
	public void Init()
	{
		SpriteText text = GetComponent<SpriteText>();
		if(baseSize < 0)
		{
			baseSize = text.characterSize;
		}
		float scale = float.Parse(LanguageManager.GetText("FontScale"), System.Globalization.CultureInfo.InvariantCulture);
		text.SetCharacterSize(baseSize * scale);
	}
}
