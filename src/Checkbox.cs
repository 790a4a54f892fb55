/*
 * Shows or hides the renderer of the child named Check. Check and Uncheck look the child up
 * themselves, so they also work before Start has run.
 */
using UnityEngine;

public class Checkbox : MonoBehaviour {
	
	private Transform check;
	// Use this for initialization
	void Start () {
		check = transform.FindChild("Check");
	}
	
	public void Check()
	{
		check = transform.FindChild("Check");
		check.renderer.enabled = true;
	}
	
	public void Uncheck ()
	{
		check = transform.FindChild ("Check");
		check.renderer.enabled = false;
	}
}
