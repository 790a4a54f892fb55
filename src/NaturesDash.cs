/*
 * EquipInGame keeps a zero-based level behind a one-based Level property and uses its GameObject's
 * active flag as its on/off state. NaturesDash listens to the attack button only while active, and
 * it fires its dash effect once the cooldown interval has passed.
 */
using UnityEngine;

public abstract class EquipInGame : MonoBehaviour
{
	protected int level = 0;
	public int Level
	{
		get
		{
			// Level 1 maps to index 0 in arrays such as distances.
			return level + 1;
		}
		set
		{
			level = value - 1;
		}
	}

	public virtual void Active (int level)
	{
		Level = level;
		gameObject.active = true;
	}

	public virtual void Desactive ()
	{
		gameObject.active = false;
	}

	public bool Activated ()
	{
		return gameObject.active;
	}
}

public class NaturesDash : EquipInGame
{
	private static NaturesDash instance;
	public static NaturesDash Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(NaturesDash)) as NaturesDash;
			}
			return instance;
		}
	}

	public float speed;
	public float interval;

	public GameObject effect;
	public float[] distances;
	
	private float currentTime;
	private float calculatedSpeed;

	public float Distance
	{
		get { return distances[level]; }
	}

	public float DashTime
	{
		// E.g. a distance of 12 at speed 24 gives a 0.5 second dash.
		get { return Distance / speed; }
	}

	void Awake ()
	{
		instance = this;
		currentTime = interval;
	}

	void Update ()
	{
		// Starting at interval in Awake makes the dash ready at once; the timer stops growing once
		// it passes interval.
		if (currentTime <= interval)
			currentTime += Time.deltaTime;
	}

	void OnAttackButtonAction (bool press)
	{
		if (Character.Instance.mode != Character.Mode.Running && Character.Instance.mode != Character.Mode.Flying)
			return;
		if (press && (currentTime >= interval))
		{			
			effect.SetActiveRecursively(true);
			currentTime = 0;
		}
	}

	public override void Active (int level)
	{
		base.Active(level);
		HUD.OnAttackButtonAction += OnAttackButtonAction;
	}

	public override void Desactive ()
	{
		base.Desactive();
		HUD.OnAttackButtonAction -= OnAttackButtonAction;
	}
}
