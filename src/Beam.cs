/*
 * Caches its transform on Start and sends both trigger-enter and trigger-stay contacts to one
 * onTrigger handler.
 */
using UnityEngine;

public class Beam : MonoBehaviour 
{
	public Transform myTransform { get; set; }

	void Start () 
	{
		myTransform = transform;
	}

	void Update () 
	{

	}

	void OnTriggerEnter (Collider hit)
	{
		onTrigger(hit);
	}

	void OnTriggerStay (Collider hit)
	{
		onTrigger(hit);
	}

	void onTrigger (Collider hit)
	{

	}
}
