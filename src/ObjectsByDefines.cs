/*
 * In Awake, shows or hides each listed object by its define: the active flag applies when the
 * define is on and its opposite when it is off, so an entry with active true hides its object in
 * builds without the define.
 */
using UnityEngine;

public class ObjectsByDefines : MonoBehaviour 
{
	[System.Serializable]
	public class ObjectDefine
	{
		public DefineName defineName;
		public GameObject gameObject;
		public bool active;
	}
	
	public ObjectDefine[] objects;
	
	void Awake()
	{
		foreach(ObjectDefine objd in objects)
		{
			if(Defines.CheckDefine(objd.defineName))
			{
				objd.gameObject.SetActiveRecursively( objd.active );
			}
			else
			{
				objd.gameObject.SetActiveRecursively( !objd.active );
			}
		}
	}
}
