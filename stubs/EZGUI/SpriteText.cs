// Stand-in for EZ GUI's SpriteText: a text label; PlainText is the text without its [#RRGGBB] colour tags.
using UnityEngine;

public class SpriteText : MonoBehaviour
{
	public string text = "";
	public float characterSize = 1f;

	public void SetCharacterSize(float size)
	{
		characterSize = size;
	}

	public string Text
	{
		get { return text; }
		set { text = value; }
	}

	public string PlainText
	{
		get { return System.Text.RegularExpressions.Regex.Replace(text, @"\[#[0-9A-Fa-f]{6,8}\]", ""); }
	}
}
