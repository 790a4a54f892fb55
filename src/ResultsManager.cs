using UnityEngine;

/// <summary>
/// Results of the run: adds it to the profile, shows it and offers the store.
/// </summary>
public class ResultsManager : MonoBehaviour 
{
	public SpriteText score;
	public SpriteText distance;
	public SpriteText bestRun;
	
	void Start()
	{
		// The run ends with time slowed down.
		Time.timeScale = 1f;
		Profile.UpdateInfo();
		score.Text = GameResult.Score.ToString();
		distance.Text = GameResult.Distance.ToString();
		bestRun.Text = Profile.BestRun.ToString();
		Alert.NotifyItemsToBuy();
	}
	
	public void OpenStore()
	{
		Application.LoadLevel("EquipScene");
	}
	
	public void Retry()
	{
		Application.LoadLevel("GameScene");
	}
	
	public void Menu()
	{
		Application.LoadLevel("StartMenuScene");
	}
}
