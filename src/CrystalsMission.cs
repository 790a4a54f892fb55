/*
 * The mission is done once the run's crystals reach goal or more.
 */
using UnityEngine;

public class CrystalsMission : Mission 
{
	public int goal;
	
	public override bool isDone(MissionManager.GameInfo gameInfo)
	{
		return gameInfo.crystals >= goal;
	}
}
