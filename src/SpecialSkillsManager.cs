/*
 * Tells GameManager whether Nature's Touch may be activated: the answer is true only while
 * NaturesTouch.Instance is not Activated.
 */
using UnityEngine;

public class SpecialSkillsManager : MonoBehaviour 
{
	private GameManager gameManager;

	private static SpecialSkillsManager _instance;
	/// <summary>
	/// Instance of SpecialSkillsManager
	/// </summary>
	public static SpecialSkillsManager Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = (SpecialSkillsManager) FindObjectOfType(typeof(SpecialSkillsManager));
			}
			return _instance;
		}
	}

	void Awake () 
	{
		_instance = this;
	}

	// Use this for initialization
	void Start ()
	{
		gameManager = GameManager.Instance;	
	}

	public bool AskForActiveNaturesTouch()
	{
		if(!NaturesTouch.Instance.Activated)
		{
			return true;
		}
		return false;
	}

}
