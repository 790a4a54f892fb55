using UnityEngine;

/// <summary>
/// Ping-pongs the material colour between colorA and colorB at lerpSpeed.
/// </summary>
public class PingPongColor : MonoBehaviour
{
	public Color colorA = Color.white;
	public Color colorB = Color.white;
	public float lerpSpeed = 1;

	private float phase;

	void Update ()
	{
		phase += Time.deltaTime * lerpSpeed;
		renderer.material.color = Color.Lerp(colorA, colorB, Mathf.PingPong(phase, 1));
	}
}
