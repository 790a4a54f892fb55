/*
 * Loading screen that starts loading GameScene asynchronously when enabled and meanwhile cycles an
 * active highlight across the buttons. load shows an ad, disables every button and the listed
 * objects, lights the first button, then yields on the async load. Update moves the highlight
 * every half second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LoadingScene : MonoBehaviour 
{
	public List<Transform> objectsToBeDisabled;
	public List<Transform> buttons;
	
	int currentIndex = 0;
	float timePassed;
	
	void Update () 
	{
		timePassed += Time.deltaTime;
		if(timePassed < 0.5f)
			return;
		
		timePassed = 0;
		
		buttons[currentIndex].GetComponent<UIButton>().SetControlState( UIButton.CONTROL_STATE.DISABLED );
		// Wraps to the first button after the last; with three buttons the highlight goes 0, 1, 2,
		// 0.
		currentIndex = currentIndex < (buttons.Count-1) ? currentIndex+1 : 0;
		buttons[currentIndex].GetComponent<UIButton>().SetControlState( UIButton.CONTROL_STATE.ACTIVE );
		
	}

	public IEnumerator load (string sceneName)
	{
		currentIndex = 0;
		timePassed = 0;
		
		// The ad offset is 100 pixels at widths of 640 and up and scales down proportionally below
		// that; width 320 gives 50, so the ad sits 50 pixels above the bottom, with x at the
		// centre minus 320.
		float deslH = 100; 
		if(Screen.width < 640)
		{
			float prop = Screen.width * 1.0f / 640;
			deslH = prop * deslH;
		}
		PersistentObject.Instance.displayAd((Screen.width / 2) - 320, Screen.height - (int)deslH);
		
		for(int i = 0; i < buttons.Count; i++)
		{
			buttons[i].GetComponent<UIButton>().SetControlState( UIButton.CONTROL_STATE.DISABLED );
		}
		
		
		for(int i=0; i<objectsToBeDisabled.Count; i++)
		{
			// Empty entries in the list are skipped.
			if(!objectsToBeDisabled[i])
				continue;
			
			objectsToBeDisabled[i].gameObject.SetActiveRecursively(false);
		}
		
		buttons[currentIndex].GetComponent<UIButton>().SetControlState( UIButton.CONTROL_STATE.ACTIVE );
		
		AsyncOperation operation = Application.LoadLevelAsync(sceneName);
		yield return operation;
	}

	void OnEnable () {
		StartCoroutine("load", "GameScene");
	}	
}
