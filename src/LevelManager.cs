using UnityEngine;

public class LevelManager : MonoBehaviour
{	
	private GameManager gameManager;
	private Character character;
	private static LevelManager _instance;
	private float timePassed = 0;
	/// <summary>
	/// Instance of LevelManager
	/// </summary>
	public static LevelManager Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = (LevelManager) FindObjectOfType(typeof(LevelManager));
			}
			return _instance;
		}
	}

	void Awake()
	{
		_instance = this;
		character = Character.Instance;
		gameManager = GameManager.Instance;
	}
	// Update is called once per frame
	void Update ()
	{
		timePassed += Time.deltaTime;
		// Leva um determinado tempo pra atualizar
		if(timePassed < GameManager.UpdateTime)
		{
			return;
		}
		timePassed = 0;
		MyUpdate();
	}

	void MyUpdate()
	{
		UpdateLevel();
	}

	/// <summary>
	/// The distance bands are ordered. Below easy.distance it is easy, below medium.distance it is
	/// medium, otherwise hard.
	/// </summary>
	void UpdateLevel()
	{
		int dist = DistanceManager.Instance.Amount;
		Level selectedLevel = gameManager.currentLevel;
		if(dist < gameManager.easy.distance)
		{
			selectedLevel = gameManager.easy;
		}
		else if(dist < gameManager.medium.distance)
		{
			selectedLevel = gameManager.medium;
		}
		else
		{
			selectedLevel = gameManager.hard;
		}

		if(!ReferenceEquals(selectedLevel, gameManager.currentLevel))
		{
			// The event receives the level being left, not the new one, because currentLevel is
			// replaced only after it fires.
			GameManager.LevelUpdated(gameManager.currentLevel);
			gameManager.currentLevel = selectedLevel;
		}		
	}

	// Saber o quao dificil eh o jogo, 
	// o resultado varia entre os niveis de dificuldade Easy, Medium, Hard
	// linha = mx + b 
	//        distancia atual - level anterior(easy eh 0, medium eh o easy e hard eh o medium)
	// m = -------------------
	//  proximo level - level atual
	// b = limite superior       -   distancia de entrada
	//     limite superior       - -----------------------
	//                         proximo level - level atual
	public GameManager.Difficulty GetDifficulty(out float howDifficult)
	{		
		float x2, x;
		// x is the start and x2 the end of the current band. Medium is the default, so any
		// difficulty other than Easy or Hard uses the medium band.
		switch(gameManager.currentLevel.difficulty)
		{
			case GameManager.Difficulty.Easy:
			{
				x2 = gameManager.easy.distance;
				x = 0;
			}break;
			case GameManager.Difficulty.Hard:
			{
				x2 = gameManager.hard.distance;
				x = gameManager.medium.distance;
			}break;			
			default:
			{
				x2 = gameManager.medium.distance;
				x = gameManager.easy.distance;
			}break;
		}
		float upper = gameManager.currentLevel.howDifficult.max;
		float lower = gameManager.currentLevel.howDifficult.min;
		// This maps the band linearly onto min..max of howDifficult. For example, with
		// easy.distance 1000, min 0 and max 1, a position of 500 gives 0.5. Equal band ends would
		// divide by zero.
		float m = (upper - lower) / (x2 - x);
		float b = upper - ((x2*(upper - lower) / (x2 - x)));
		// The line uses the character's x position, while level selection uses
		// DistanceManager.Amount.
		int distance = (int)character.myTransform.position.x;
		howDifficult = m * distance + b;
		return gameManager.currentLevel.difficulty;
	}
	


}
