using UnityEngine;

/// <summary>
/// The glove skill: with the skill enabled, an attack press turns the effect on for a time that
/// grows with the level; its WeaponHit kills the enemies it touches.
/// </summary>
public class NaturesTouch : MonoBehaviour
{
	public GameObject effect;
	public float time = 1;
	public float timePerLevel = 0.3f;

	private bool skillEnabled;
	private int level;
	private float currentTime;

	private static NaturesTouch _instance;
	public static NaturesTouch Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(NaturesTouch)) as NaturesTouch;
			}
			return _instance;
		}
	}

	public bool Activated
	{
		get { return effect.active; }
	}

	void Awake ()
	{
		_instance = this;
		effect.GetComponent<WeaponHit>().OnHit += OnHit;
	}

	// HUD clears its events in Awake, so the handler is added after every Awake.
	void Start ()
	{
		HUD.OnAttackButtonAction += OnAttackButtonAction;
	}

	void OnDestroy ()
	{
		HUD.OnAttackButtonAction -= OnAttackButtonAction;
	}

	void Update ()
	{
		if (!Activated)
			return;
		currentTime -= Time.deltaTime;
		if (currentTime <= 0)
			effect.SetActiveRecursively(false);
	}

	public void EnableSkill (int level)
	{
		this.level = level;
		skillEnabled = true;
	}

	public void DisableSkill ()
	{
		skillEnabled = false;
		effect.SetActiveRecursively(false);
	}

	private void OnAttackButtonAction (bool press)
	{
		if (!press || !skillEnabled)
			return;
		if (Character.Instance.mode != Character.Mode.Running && Character.Instance.mode != Character.Mode.Flying)
			return;
		if (!GameManager.AskForActiveNaturesTouch())
			return;
		effect.SetActiveRecursively(true);
		currentTime = time + level * timePerLevel;
		GameManager.UseSkill(GameManager.Skills.NATURES_TOUCH);
	}

	private void OnHit (Enemy enemy)
	{
		enemy.Die(false);
	}
}
