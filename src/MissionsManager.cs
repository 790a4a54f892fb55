/*
 * On start, logs the screen view and fills the scroll list's sceneItems with one row per mission
 * from MissionDispatcher, setting name, description key and icon, and checking the box for
 * completed missions. The array is sized to the mission count before filling, and the list is
 * enabled afterwards.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionsManager : MonoBehaviour 
{
	public Transform prefab;
	public UIScrollList scrollList;
	
	// Use this for initialization
	void Start () 
	{
		FlurryAgent.logEvent("Mission screen");
		
		List<Mission> missions = MissionDispatcher.getAllMissions();


		scrollList.sceneItems = new GameObject[missions.Count];

		
		for(int i=0; i<missions.Count; ++i)
		{
			Transform item = (Transform) Instantiate(prefab, Vector3.zero, Quaternion.identity);
			
			SpriteText title = item.FindChild("Name").GetComponent<SpriteText>();
			LanguageText tex = item.FindChild("Description").GetComponent<LanguageText>();
			Transform box = item.FindChild("Checkbox");
			
			title.Text = missions[i].getName();
			
			// The description serves as a localisation key rather than shown text.
			tex.textKey = missions[i].getDescription();
			
			box.renderer.material = missions[i].getIcon();
			
			if(missions[i].state == Mission.State.Completed)
			{
				box.GetComponent<Checkbox>().Check();
			}
			
			scrollList.sceneItems[i] = item.gameObject;
		}
		
		scrollList.enabled = true;
	}
}
