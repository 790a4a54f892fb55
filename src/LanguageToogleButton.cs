using UnityEngine;

/// <summary>
/// Puts the texts of stateKeys (one per state) into the state labels of the toggle beside it.
/// </summary>
public class LanguageToogleButton : MonoBehaviour 
{
	public string[] stateKeys;
	
	public void Init()
	{
		UIStateToggleBtn button = GetComponent<UIStateToggleBtn>();
		string[] labels = new string[stateKeys.Length];
		for(int i = 0; i < stateKeys.Length; i++)
		{
			labels[i] = LanguageManager.GetText(stateKeys[i]);
		}
		button.stateLabels = labels;
		button.SetState(button.StateNum);
	}
}
