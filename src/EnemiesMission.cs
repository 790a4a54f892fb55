/*
 * The mission is done once the run's neutralized enemies reach goal or more.
 */
using UnityEngine;

public class EnemiesMission : Mission 
{
	public int goal;
	
	public override bool isDone(MissionManager.GameInfo gameInfo)
	{
		return gameInfo.neutralizedEnemies >= goal;
	}
}
