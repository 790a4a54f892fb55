using UnityEngine;

public class AlignBetweenObjects : MonoBehaviour 
{
	//This script align this object between two objects in the scene
	public Transform leftObject;
	public Transform rightObject;
	// Use this for initialization
	void Start () 
	{
		// Centres this object on x, halfway between the right edge of leftObject and the left edge
		// of rightObject. Both need renderers.
		float leftAlignment = leftObject.renderer.bounds.center.x + leftObject.renderer.bounds.size.x/2;
		float rightAlignment = rightObject.renderer.bounds.center.x -rightObject.renderer.bounds.size.x/2;
		transform.position = new Vector3(
			(leftAlignment + rightAlignment)/2,
			transform.position.y, transform.position.z);
	}
}
