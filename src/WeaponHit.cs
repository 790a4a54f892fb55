using UnityEngine;

/// <summary>
/// A weapon's trigger: raises OnHit for each live enemy it touches.
/// </summary>
public class WeaponHit : MonoBehaviour
{
	public delegate void HitHandler(Enemy enemy);
	public event HitHandler OnHit;

	void OnTriggerEnter (Collider other)
	{
		Enemy enemy = other.GetComponent<Enemy>();
		if (enemy && !enemy.neutralized && OnHit != null)
			OnHit(enemy);
	}
}
