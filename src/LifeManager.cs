/*
 * Keeps the player's life count, and every change goes through UpdateLife, which raises
 * GameManager.LivesUpdated. Awake gathers the scene's Life components and resets the count to
 * GameManager.InitialLives. The hasContinue flag is what GameManager.GameOver checks before
 * offering a continue.
 */
using UnityEngine;

public class LifeManager : MonoBehaviour
{
	private GameManager gameManager;
	private static LifeManager _instance;
	[HideInInspector]
	public int lives;
	[HideInInspector]
	public int maxLives;

	private Life[] lifes;
	public bool hasContinue = false;
	/// <summary>
	/// Instance of LievesManager
	/// </summary>
	public static LifeManager Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = (LifeManager) FindObjectOfType(typeof(LifeManager));
			}
			return _instance;
		}
	}

	void Awake () 
	{
		_instance = this;
		gameManager = GameManager.Instance;
		lifes = (Life[]) FindObjectsOfType(typeof(Life));
		ResetLife();
	}

	public bool HasContinue()
	{
		Debug.Log("Has Continue: "+hasContinue);
		return hasContinue;
	}

	public void SetMaxLife(int lives)
	{
		maxLives = lives;
		this.lives = lives;
		UpdateLife();
	}

	public void SetLife(int lives)
	{
		this.lives = lives;
		UpdateLife();
	}

	public void DecreaseLife()
	{
		// Not clamped: at 0 this becomes -1 and the event still fires.
		lives --;
		UpdateLife();
	}
	/// <summary>
	/// Set the life to zero
	/// </summary>
	public void ZeroLife()
	{
		lives = 0;
		UpdateLife();
	}

	private void UpdateLife()
	{
		GameManager.LivesUpdated(lives);
	}

	public void ResetLife()
	{
		// Depends on GameManager being findable; also clears hasContinue on every reset.
		lives = GameManager.InitialLives;
		hasContinue = false;
		UpdateLife();
	}
}
