using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Samples game statistics every UpdateTime and checks the dispatched missions against them. At
/// most one mission completes per tick.
/// </summary>
public class MissionManager : MonoBehaviour 
{
	public class GameInfo
	{
		/// <summary>
		/// The constructor sets every counter to zero except numberOfEagleForms, which keeps its
		/// default of zero.
		/// </summary>
		public GameInfo()
		{
			aerialStunt = 0;
			characterHeight = 0;
			characterMode = Character.Mode.Running;
			characterPosition = Vector2.zero;
			crystals = 0; 
			distance = 0; 
			doubleJumps = 0;
			edgeJump = 0;	
			evadedEnemies = 0;
			flightPoints = 0;
			flightDistance = 0;
			jumpsOutOfScreen = 0;
			neutralizedEnemies = 0;
			powerupNeutralizedEnemies = 0;
			powerups = 0;
			specialItens = 0;
			topViewEdge = 0;
			offScreen = 0;
		}
		public int distance {get; set;}
		public int flightDistance{get;set;}
		public int powerups {get;set;}
		public int specialItens{get;set;}
		public int crystals {get; set;}
		public int flightPoints {get;set;}
		public Character.Mode characterMode{get;set;}
		public int aerialStunt {get; set;}
		public int evadedEnemies {get;set;}
		public int neutralizedEnemies {get;set;}
		public int powerupNeutralizedEnemies {get;set;}
		public int doubleJumps {get; set;}
		public int edgeJump {get; set;}
		public int jumpsOutOfScreen {get; set;}
		public Vector2 characterPosition{get;set;}
		public float characterHeight{get;set;}
		public float topViewEdge{get;set;}
		public int numberOfEagleForms{get;set;}
		public int offScreen {get;set;}
	}
	
	// Instancia de si mesmo para aceitar O SINGLETON
	private static MissionManager _instance;
	// Os PickUps da fase
	private PickUpManager pickUpManager;
	// O Score
	private ScoreManager scoreManager;
	// A distancia
	private DistanceManager distanceManager;
	// O personagem, a posição dele na fase, usado para saber a distancia, combo, etc
	private Character characterManager;
	// Os inimigos
	private EnemyManager enemyManager;
	// As vidas
	private LifeManager lifeManager;
	// EdgeJump
	private EdgeJump edgeJump;
	// Dialog de mission completa
	public Transform MissionDialog;
	// Tipos de dados para armazenar as ações do jogador
	private GameInfo gameInfo;
	// Tempo que passou desde o ultimo update
	private float timePassed;
	// Missions, conterá todas as missoes
	private List<Mission> missions;
	// Inicializa alguns componentes p jogo capturar as informações
	void Awake()
	{
		_instance = this;
		// Copies the missions into a local list so completed ones can be removed without touching
		// the dispatcher's list.
		List<Mission> dispatched = MissionDispatcher.dispatchMissions();
		missions = new List<Mission>();
		foreach(Mission mission in dispatched)
		{
			missions.Add(mission);
		}
		enemyManager = EnemyManager.Instance;	
		characterManager = GameManager.Instance.character;
		pickUpManager = GameManager.Instance.pickUpManager;
		distanceManager = GameManager.Instance.distanceManager;
		lifeManager = GameManager.Instance.lifeManager;
		edgeJump = EdgeJump.Instance;
		// EdgeJump's distanceConst is set here, so every run starts with 1.5 no matter what the
		// scene holds.
		edgeJump.distanceConst = 1.5f;
	}

	void Start()
	{
		// Built in Start, so the first tick after scene load already has a gameInfo.
		gameInfo = new GameInfo();
	}

	// Update is called once per frame
	void Update () 
	{
		timePassed += Time.deltaTime;
		if(timePassed < GameManager.UpdateTime)
		{
			return;
		}
		timePassed = 0;
		MyUpdate();
	}

	void MyUpdate()
	{
		CollectGameInfo();
		UpdateMissions();
	}

	private void UpdateMissions()
	{
		if(missions == null)
		{
			return;
		}
		// The break after Remove is required. Changing the list during foreach would throw on the
		// next step. Other missions done in the same tick are reported on later ticks.
		foreach(Mission mission in missions)
		{
			if(mission.isDone(gameInfo))
			{				
				AudioControl.Instance.missionFeedbackAudio.Play();
				GameManager.MissionCompletedEvent(mission);
				MissionDialog.GetComponent<MissionCompleted>().ShowDialog(mission);
				missions.Remove(mission);
				break;
			}
		}
	}

	/// <summary>
	/// Only some fields are refreshed. Fields not assigned here, such as aerialStunt and
	/// characterHeight, keep their constructor values.
	/// </summary>
	private void CollectGameInfo()
	{		
		gameInfo.evadedEnemies = enemyManager.notNeutralizedEnemies;
		gameInfo.neutralizedEnemies = enemyManager.neutralizedEnemies;
		gameInfo.powerupNeutralizedEnemies = enemyManager.neutralizedEnemiesByPowerUp;
		gameInfo.doubleJumps = characterManager.DoubleJumps();
		gameInfo.distance = distanceManager.Amount;
		gameInfo.crystals = pickUpManager.amountCrystals;
		gameInfo.flightPoints = characterManager.flightPoints;
		gameInfo.powerups = pickUpManager.amountPowerUp;
		gameInfo.characterMode = characterManager.mode;
		gameInfo.edgeJump = edgeJump.edgeJumps;
		gameInfo.offScreen = characterManager.outOfScreenCount;
		gameInfo.flightDistance = characterManager.flightDistance;
	}

	void OnGUI()
	{
	}


	
	/// <summary>
	/// Instance of this class
	/// </summary>
	public static MissionManager Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = (MissionManager) FindObjectOfType(typeof(MissionManager));
			}
			return _instance;
		}
	}
	

}
