/*
 * A timed speed boost. Enabling it adds increasedSpeed to the running speed's x and lengthens the
 * trail, and disabling it takes both back off. Update counts down the chosen lifetime and disables
 * the effect at zero, speeding up the colour effects for the last two seconds.
 */
using UnityEngine;

[System.Serializable]
public class NaturesEssence : AvatarChange
{
	public float increasedSpeed;
	public float time;
	public float usedTime;
	public float increaseTrailTime;
	public float slowLerpSpeed;
	public float fastLerpSpeed;

	private float currentTime;
	private PingPongColor[] pingPongColor;

	public float IncreasedSpeed
	{
		get { return increasedSpeed; }
		set { increasedSpeed = value; }
	}

	public void Enable (float lifeTime)
	{
		Reset(lifeTime);
		gameObject.active = true;
	}

	void Update ()
	{
		currentTime -= Time.deltaTime;
		float lerpSpeed = currentTime < 2 ? fastLerpSpeed : slowLerpSpeed;

		ChangeLerpSpeed(lerpSpeed);

		if (currentTime <= 0)
		{
			Disable();
		}
	}

	void OnEnable ()
	{
		Vector3 speed = Character.Instance.RunningSpeed;
		// OnDisable subtracts the same field, so changing increasedSpeed while active would leave
		// the difference on the running speed.
		speed.x += increasedSpeed;
		Character.Instance.RunningSpeed = speed;
		Character.Instance.trail.time += increaseTrailTime;
	}

	void OnDisable ()
	{
		Vector3 speed = Character.Instance.RunningSpeed;
		speed.x -= increasedSpeed;
		Character.Instance.RunningSpeed = speed;
		Character.Instance.trail.time -= increaseTrailTime;
	}

	public override void Reset ()
	{
		usedTime = time;		
		InitEffects();
	}

	public void Reset (float lifeTime)
	{
		usedTime = lifeTime;		
		InitEffects();
	}

	protected void InitEffects ()
	{
		currentTime = usedTime;
		if (pingPongColor == null)
			pingPongColor = GetComponents<PingPongColor>();
	}

	private void ChangeLerpSpeed (float newSpeed)
	{
		// Only the first two PingPongColor components on the object are used.
		pingPongColor[0].lerpSpeed = newSpeed;
		pingPongColor[1].lerpSpeed = newSpeed;
	}
}
