/*
 * The mission is done once the run's distance reaches goal or more.
 */
using UnityEngine;

public class DistanceMission : Mission 
{
	public int goal;
	
	public override bool isDone(MissionManager.GameInfo gameInfo)
	{
		return gameInfo.distance >= goal;
	}
}
