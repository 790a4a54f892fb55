using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A column of OnGUI buttons, one per test case, below the status label; each calls its delegate
/// when clicked.
/// </summary>
[System.Serializable]
public class TestCaseButtonLayout
{
	public delegate void DelegateVoid();
	
	public float left = 15f;
	public float top = 40f;
	public float width = 200f;
	public float height = 30f;
	public float spacing = 5f;
	
	private List<string> labels = new List<string>();
	private List<DelegateVoid> actions = new List<DelegateVoid>();
	
	public void addButton(string label, DelegateVoid action)
	{
		labels.Add(label);
		actions.Add(action);
	}
	
	public void drawOnGui()
	{
		for (int i = 0; i < labels.Count; i++)
		{
			if (GUI.Button(new Rect(left, top + i * (height + spacing), width, height), labels[i]))
			{
				actions[i]();
			}
		}
	}
	
	/// <summary>
	/// Keeps the values set in the inspector drawable.
	/// </summary>
	public void checkParametersRange()
	{
		left = Mathf.Max(0f, left);
		top = Mathf.Max(0f, top);
		width = Mathf.Max(1f, width);
		height = Mathf.Max(1f, height);
		spacing = Mathf.Max(0f, spacing);
	}
}
