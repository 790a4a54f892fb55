using UnityEngine;

/// <summary>
/// The enemy's hit trigger: the player touching it is hit unless the enemy is neutralized; once the
/// player has passed it the enemy is counted.
/// </summary>
public class CharacterHit : MonoBehaviour
{
	private Enemy enemy;

	void Awake ()
	{
		enemy = transform.parent.GetComponent<Enemy>();
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player" && !enemy.neutralized)
			GameManager.CharacterHit(enemy);
	}

	void Update ()
	{
		if (Character.Instance.myTransform.position.x > collider.bounds.max.x)
			enemy.Count();
	}
}
