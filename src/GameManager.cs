/*
 * Acts as a static facade for one scene's gameplay managers, and most of its static methods either
 * forward to a manager or raise a static event for listeners. Awake clears GameResult and caches
 * each manager's singleton. Pausing sets a flag and sets Time.timeScale to 0 or 1. A death runs
 * through CharacterDead, then the GameOver coroutine, which opens the continue popup or loads the
 * results scene. Score and distance updates are both broadcast and recorded in GameResult.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour
{
    public enum Difficulty { Easy = 1, Medium = 2, Hard=3};
    public enum Skills { NATURES_TOUCH };
	// Limbo guarda um ponto no infinito
	public static Vector3 Limbo = new Vector3(-500, -500, -500);
	// Tempo que leva para atualizar alguns dados do jogo
	public static float UpdateTime = 0.2f;
	
	public int initialLives = 3;
	private int lives;
	public bool pause;
	// Representa as dificuldades, cada objeto desse possui parametros diferentes
	public Level easy;
	public Level medium;
	public Level hard;
	public Level currentLevel {get;set;}
	
	protected ScoreManager scoreManager;
	private static GameManager _instance;
	/// <summary>
	/// Looked up with FindObjectOfType only while _instance is null, and Awake assigns it directly;
	/// yields null if the scene has no GameManager.
	/// </summary>
	public static GameManager Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = (GameManager) FindObjectOfType(typeof(GameManager));
			}
			return _instance;
		}
	}
	public static int InitialLives
	{
		get{return Instance.initialLives;}	
	}

	/// <summary>
	/// Reads the count kept by LifeManager, not the private lives field of this class.
	/// </summary>
	public static int Lives
	{
		get{return LifeManager.Instance.lives;}	
	}

	public Character character{get;set;}
	public LevelManager levelManager {get;set;}
	public LifeManager lifeManager {get;set;}
	public DistanceManager distanceManager{get;set;}
	public PickUpManager pickUpManager{get;set;}
	protected SpecialSkillsManager specialSkillsManager;

	void Awake()
	{
		// Assigned before the manager lookups so that any of them asking GameManager.Instance gets
		// this object.
		_instance = this;
		GameResult.Reset();
		levelManager = LevelManager.Instance;
		lifeManager = LifeManager.Instance;
		scoreManager = ScoreManager.Instance;
		distanceManager = DistanceManager.Instance;
		specialSkillsManager = SpecialSkillsManager.Instance;
		character = Character.Instance;
		pickUpManager = PickUpManager.Instance;
		lives = initialLives;
		// LifeManager.ResetLife also reads initialLives back through InitialLives, so both
		// managers start from the same count.
		LifeManager.Instance.maxLives = initialLives;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	void Start()
	{
		currentLevel = easy;
		// Each time this scene starts, one more try is counted in Profile.
		Profile.numberTries ++;
	}

	public delegate void LevelHandler(Level level);
	public static event LevelHandler OnLevelUpdated;
	public delegate void MissionHandler(Mission mission);
	public static event MissionHandler OnMissionCompleted;
	public delegate void IntHandler(int val);
	public static event IntHandler OnScoreUpdated;
	public static event IntHandler OnDistanceUpdated;
	public static event IntHandler OnLivesUpdated;
	public delegate void SkillHandler(Skills skill);
	public static event SkillHandler OnUseSkill;

	public static bool isPaused()
	{
		return Instance.pause;	
	}

	/// <summary>
	/// Unpausing is refused while TutorialInfo reports a pause, so a tutorial stop keeps the game
	/// frozen; requests to pause always go through. ForcePause skips this check.
	/// </summary>
	public static void Pause(bool on)
	{
		if(TutorialInfo.Instance.isPaused() && !on)
		{
			return;	
		}
		ForcePause(on);		
	}

	public static void ForcePause(bool on)
	{
		Instance.pause = on;
		// A scale of 0 makes Time.deltaTime zero and stalls WaitForSeconds; 1 restores normal
		// speed.
		Time.timeScale = on ? 0 : 1;
	}

	public static void Play()
	{
		// Unpauses first, and that is still subject to the tutorial check, then either starts the
		// tutorial or shows the consumable item HUD.
		Pause(false);
		Character.Instance.GoToInitialMode();
		if(Profile.RunTutorial)
		{
			TutorialManager.Instance.Run();
		}
		else
		{
			HUDConsumableItensControl.Instance.Show();
		}
		PersistentObject.Instance.hideAd();
		FlurryPersistentEvents.AddRun();
		Debug.Log("Play");
	}

	public static void Revive()
	{
		Instance.character.Reset();
		LifeManager.Instance.ResetLife();
		AvatarChangesManager.Instance.DisableChanges();
		Instance.pause = false;
		AvatarChangesManager.Instance.reviveEffect.gameObject.active = true;
	}

	public static Difficulty GetDifficulty(out float howDifficult)
	{
		return Instance.levelManager.GetDifficulty(out howDifficult);
	}

	public static void LevelUpdated(Level level)
	{
		// An event with no subscribers is null, and invoking it would throw, hence the check here
		// and in every raiser below.
		if(OnLevelUpdated != null) 
			OnLevelUpdated(level);
	}

	public static void Score(int score)
	{
		Instance.scoreManager.Score(score);
	}

	public static void ScoreUpdated(int score)
	{
		if(OnScoreUpdated != null)
			OnScoreUpdated(score);
		// Listeners are told first, then GameResult records the new total.
		GameResult.RegisterScore(score);
	}

	public static void DistanceUpdated(int distance)
	{
		if(OnDistanceUpdated != null)
			OnDistanceUpdated(distance);
		GameResult.RegisterDistance(distance);
	}

	public static void BlessedStonePicked()
	{
		Instance.character.TransformToMode(Character.Mode.Flying);
	}

	public static void CharacterHit(Enemy enemy)
	{
		// With Nature's Essence active the enemy dies instead. Otherwise a running character loses
		// a life, a flying one drops back to running without losing a life, and any other mode
		// only gets the visual hit.
		if(AvatarChangesManager.NaturesEssenceEnabled())
		{
			enemy.Die(true);
		}
		else
		{
			AvatarChangesManager.EnableVisualHit();
			switch(Instance.character.mode)
			{
				case Character.Mode.Running:
				{
					GameManager.Instance.lifeManager.DecreaseLife();
					Running.Instance.AnimationHit();
				}break;
				
				case Character.Mode.Flying:
				{
					GameManager.Instance.character.TransformToMode(Character.Mode.Running);
					Flying.Instance.ShowDeathAnimation();
				}break;
			}
		}
	}

	public static void CharacterDead(bool zeroLife)
	{
		Instance.character.mode = Character.Mode.Dead;
				
		// WaitForSeconds runs on scaled time, so with timeScale at 0.6 the 2.2 s wait lasts about
		// 3.7 real seconds and the 0.5 s wait about 0.8.
		float time = zeroLife ? 2.2f : 0.5f;
		Instance.StartCoroutine(GameOver(time));
		Time.timeScale = 0.6f;
	}

	public static void LivesUpdated(int lives)
	{
		if(OnLivesUpdated != null)
			OnLivesUpdated(lives);
	}

	public static IEnumerator GameOver(float time)
	{
		yield return new WaitForSeconds(time);
		// The choice below is made only after the MissionCompleted coroutine has finished.
		yield return MissionCompleted.Instance.StartCoroutine(MissionCompleted.WaitToEntering());
		// The continue popup is offered only if LifeManager's hasContinue flag is set; otherwise
		// ResultsScene is loaded.
		if(Instance.lifeManager.HasContinue())
		{
			AskForContinue();
		}
		else
		{
			Application.LoadLevel("ResultsScene");
		}
	}

	public static void AskForContinue()
	{
		ContinuePopupControl.Open();
	}

	public static void UseSkill(Skills skill)
	{
		if(OnUseSkill != null)
			OnUseSkill(skill);
	}

	public static bool AskForActiveNaturesTouch()
	{
		return Instance.specialSkillsManager.AskForActiveNaturesTouch();
	}

	public static void MissionCompletedEvent(Mission mission)
	{
		if(OnMissionCompleted != null)
			OnMissionCompleted(mission);
	}

	public static void GetPickup(PickUpManager.PickUpType type)
	{
		Instance.pickUpManager.PickUps(type);
	}

}
