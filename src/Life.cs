/*
 * Shows one life icon; Enable fetches the UIStateToggleBtn on first use and sets state 0 for on
 * and 1 for off.
 */
using UnityEngine;

public class Life : MonoBehaviour
{
    private UIStateToggleBtn button;
	
	public void Enable(bool turnOffOn)
	{
        if (!button)
		{
            button = transform.GetComponent<UIStateToggleBtn>();
		}
        button.SetState(turnOffOn ? 0 : 1);
	}
	
	void Awake()
	{		
	}
	
	// Update is called once per frame
	void Update()
	{
	}
}
