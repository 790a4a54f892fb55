/*
 * One mission entry, a child of a MissionGroup that supplies its base name and icon. getName joins
 * the group name's localised text with a localised rank label, and isDone reports completion from
 * state; subclasses can override isDone to judge from game info.
 */
using UnityEngine;

public class Mission : MonoBehaviour 
{
	public enum State
	{
		Opened = 0,
		Completed = 1,
	}
	
	public enum Rank
	{
		Newbie = 0,
		Apprentice = 1,
		Student = 2,
		Rookie = 3,
		Master = 4
	}
	
	public Rank rank;
	public State state;
	public string Description;
		
	void Awake()
	{}

	public virtual bool isDone(MissionManager.GameInfo gameInfo)
	{
		return state == State.Completed;
	}
	
	public string getName()
	{
		string name = LanguageManager.GetText(transform.parent.GetComponent<MissionGroup>().Name);
		name += " - ";
		
		// Rank labels differ from the enum names: Newbie uses the "Novice" key, Apprentice
		// "Regular", Student "Advanced" and Rookie "Expert"; a Student mission in a group named X
		// reads "X - " plus the Advanced text.
		switch(rank)
		{
		case Rank.Newbie:
			name += LanguageManager.GetText("Novice");
			break;
		case Rank.Apprentice:
			name += LanguageManager.GetText("Regular");
			break;
		case Rank.Student:
			name += LanguageManager.GetText("Advanced");
			break;
		case Rank.Rookie:
			name += LanguageManager.GetText("Expert");
			break;
		case Rank.Master:
			name += LanguageManager.GetText("Master");
			break;
		}
		
		return name;
	}
	
	public string getDescription()
	{
		return Description;
	}
	
	public Material getIcon()
	{
		return transform.parent.GetComponent<MissionGroup>().Icon;
	}
}
