using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds every mission as its children (groups, then missions) and picks the open ones for each run.
/// </summary>
public class MissionDispatcher : MonoBehaviour 
{
	private static MissionDispatcher _instance;
	public static MissionDispatcher Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = (MissionDispatcher) FindObjectOfType(typeof(MissionDispatcher));
			}
			return _instance;
		}
	}
	
	private List<Mission> lastDispatched = new List<Mission>();
	
	void Awake()
	{
		_instance = this;
	}
	
	void OnEnable()
	{
		GameManager.OnMissionCompleted += MissionCompleted;
	}
	
	void OnDisable()
	{
		GameManager.OnMissionCompleted -= MissionCompleted;
	}
	
	void MissionCompleted(Mission mission)
	{
		mission.state = Mission.State.Completed;
		Profile.Save();
	}
	
	/// <summary>
	/// Quest order: by rank, hierarchy order inside a rank. The profile saves mission states by this index.
	/// </summary>
	public static List<Mission> getAllMissions()
	{
		Mission[] all = Instance.GetComponentsInChildren<Mission>();
		List<Mission> list = new List<Mission>();
		for(int rank = (int)Mission.Rank.Newbie; rank <= (int)Mission.Rank.Master; rank++)
		{
			foreach(Mission mission in all)
			{
				if((int)mission.rank == rank)
				{
					list.Add(mission);
				}
			}
		}
		return list;
	}
	
	public static List<Mission> dispatchMissions()
	{
		List<Mission> dispatched = new List<Mission>();
		foreach(Mission mission in getAllMissions())
		{
			if(mission.state == Mission.State.Opened && dispatched.Count < 3)
			{
				dispatched.Add(mission);
			}
		}
		Instance.lastDispatched = dispatched;
		return dispatched;
	}
	
	public static List<Mission> getLastDispatchedMissions()
	{
		return Instance.lastDispatched;
	}
}
