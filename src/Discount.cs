/*
 * At Start, disables its own updates and hides itself with all its children. Show and Hide toggle
 * the whole hierarchy.
 */
using UnityEngine;

public class Discount : MonoBehaviour {
	void Start()
	{
		enabled = false;
		this.gameObject.SetActiveRecursively(false);	
	}
	
	public void Show () {
		this.gameObject.SetActiveRecursively(true);	
	}
	
	public void Hide () {
		this.gameObject.SetActiveRecursively(false);	
	}
}
