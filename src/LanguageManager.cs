using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Texts of the game by key, read once from the Languages resource (one "key=value" a line).
/// </summary>
public class LanguageManager 
{
	private static Dictionary<string, string> texts;
	
	private static void Load()
	{
		texts = new Dictionary<string, string>();
		TextAsset data = (TextAsset) Resources.Load("Languages");
		foreach(string line in data.text.Split('\n'))
		{
			int separator = line.IndexOf('=');
			if(separator > 0)
			{
				texts[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
			}
		}
	}
	
	public static string GetText(string key)
	{
		if(texts == null)
		{
			Load();
		}
		string text;
		if(texts.TryGetValue(key, out text))
		{
			return text;
		}
		return key;
	}
}
