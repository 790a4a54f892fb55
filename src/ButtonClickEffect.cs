/*
 * Menu click handlers. Each one sets every colour of its button's particle colour animation to
 * white, raises sizeGrow to 5 as click feedback and stores a scene name in scene. PlayClick then
 * shows the loading screen, and the other handlers start GoToScreen, which loads the stored scene
 * one second later. The shared scene field is read when the coroutine resumes, so a second click
 * within that second changes which scene loads.
 */
using UnityEngine;
using System.Collections;

public class ButtonClickEffect : MonoBehaviour {
	public ParticleAnimator play, equip, missions, credits;
	public LoadingScene loadingScene;
	
	private string scene = string.Empty;
	
	public void PlayClick() {
		// colorAnimation is read as an array, changed and assigned back as a whole, which is how
		// the new colours reach the animator.
		Color[] col = play.colorAnimation;
		for (int i = 0; i < col.Length; i++)
			col[i] = Color.white;
		play.colorAnimation = col;
		play.sizeGrow = 5f;
		
		scene = "GameScene";
		
		loadingScene.gameObject.SetActiveRecursively(true);
	}
	
	public void EquipClick() {
		Color[] col = equip.colorAnimation;
		for (int i = 0; i < col.Length; i++)
			col[i] = Color.white;
		equip.colorAnimation = col;
		equip.sizeGrow = 5f;
		
		scene = "EquipScene";
		StartCoroutine("GoToScreen");
	}
	
	public void MissionsClick() {
		Color[] col = missions.colorAnimation;
		for (int i = 0; i < col.Length; i++)
			col[i] = Color.white;
		missions.colorAnimation = col;
		missions.sizeGrow = 5f;
		
		scene = "MissionsScene";
		StartCoroutine("GoToScreen");
	}
	
	public void CreditsClick() {
		Color[] col = credits.colorAnimation;
		for (int i = 0; i < col.Length; i++)
			col[i] = Color.white;
		credits.colorAnimation = col;
		credits.sizeGrow = 5f;
		
		scene = "CreditsScene";
		StartCoroutine("GoToScreen");
	}
	
	IEnumerator GoToGameScene() {
		yield return new WaitForSeconds(0.25f);
		loadingScene.gameObject.SetActiveRecursively(true);
		loadingScene.StartCoroutine("load", scene);
	}
	
	IEnumerator GoToScreen() {
		yield return new WaitForSeconds(1f);
		Application.LoadLevel(scene);
	}
}
