/*
 * Drives the game through host commands to check pausing, the tutorial's prompts, the menu's
 * loading screen and the sound option. Play sets RunTutorial after Game.Start has made a new
 * profile but before GameScene loads, so the scene starts with that setting, and Return then
 * starts the run.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

// Pause, help and options, the tutorial, the menu and its loading screen.
public class MenuTests
{
	static Vector3 Position() { return Character.Instance.transform.position; }

	static void Play(bool tutorial)
	{
		Game.Start();
		Profile.RunTutorial = tutorial;
		Game.Do("load GameScene", "run 3", "key Return");
	}

	static UIButton.CONTROL_STATE Dot(int n)
	{
		return GameObject.Find("Loading/Dot" + n).GetComponent<UIButton>().controlState;
	}

	[Fact]
	public void EscapePausesAndSpaceResumes()
	{
		Play(false);
		Game.Do("run 20");
		string log = Game.Do("tap HUD/PauseButton");
		Vector3 at = Position();
		Assert.Contains("[ads] banner moved", log);
		Assert.True(GameManager.isPaused());
		Assert.Equal(0, Time.timeScale);
		// While paused, a tap is logged as blocked and 30 frames leave the character where it was.
		Assert.Contains("blocked", Game.Do("tap HUD/TapButton", "run 30"));
		Assert.Equal(at, Position());
		Game.Do("key Space", "run 30");
		Assert.False(GameManager.isPaused());
		Assert.True(Position().x > at.x + 5);
	}

	[Fact]
	public void TutorialPromptsWaitForTheActionsAndEndOff()
	{
		Play(true);
		Assert.Equal("On", TutorialManager.Instance.button.StateName);
		Assert.True(Position().x < -150);
		Game.Do("run 40");
		Assert.True(GameManager.isPaused());
		Assert.Equal("Tap to jump.", TutorialInfo.Instance.infoText.GetComponent<SpriteText>().Text);
		Game.Do("tap HUD/TapButton", "run 120");
		Assert.True(GameManager.isPaused());
		Game.Do("tap HUD/SpecialButton", "run 200");
		Assert.Equal(Character.Mode.Flying, Character.Instance.mode);
		Assert.True(GameManager.isPaused());
		Assert.True(Profile.RunTutorial);
		// Five taps, five frames apart, while flying end the last prompt, which unpauses and
		// clears RunTutorial in the profile.
		for (int i = 0; i < 5; i++)
			Game.Do("tap HUD/TapButton", "run 5");
		Assert.False(GameManager.isPaused());
		Assert.False(Profile.RunTutorial);
		// The finished step leaves nothing waiting for the end of the flight.
		Assert.Null(typeof(Transforming).GetField("OnExitFlyingMode", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
		Game.Do("load GameScene", "run 3");
		Assert.Equal("Off", TutorialManager.Instance.button.StateName);
	}

	[Fact]
	public void MenuPlayGoesThroughTheLoadingScreenToGameScene()
	{
		Game.Start();
		string log = Game.Do("tap Menu/Play", "run 30");
		Assert.Contains("[ads] banner moved", log);
		// Thirty frames after Play the menu scene is still loaded with the loading screen up;
		// forty more reach GameScene.
		Assert.Equal("StartMenuScene", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("Loading"));
		Assert.Null(GameObject.Find("Menu/Play"));
		Game.Do("run 40");
		Assert.Equal("GameScene", Application.loadedLevelName);
	}

	[Fact]
	public void TutorialPauseIgnoresPauseOffButNotForcePause()
	{
		Play(true);
		Game.Do("run 40");
		Assert.True(TutorialInfo.Instance.isPaused());
		// Neither Pause(false) nor Space lifts the tutorial's pause; ForcePause(false) does, and
		// puts timeScale back to 1.
		GameManager.Pause(false);
		Game.Do("key Space");
		Assert.True(GameManager.isPaused());
		GameManager.ForcePause(false);
		Assert.False(GameManager.isPaused());
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void OptionsSkipsOneEnableWhenAskedElseTogglesSoundKeptForTheNextStart()
	{
		Play(false);
		Game.Do("key Escape", "key Space", "key Escape");
		Options options = GameObject.Find("PausePopup/Sound").GetComponent<Options>();
		Assert.True(Profile.SoundEnabled);
		Assert.False(options.mustIgnoreOnEnable);
		// With mustIgnoreOnEnable false, disabling and enabling the popup's Sound object counts as
		// a toggle: sound goes off and the volume drops to 0.
		options.gameObject.active = false;
		options.gameObject.active = true;
		Assert.False(Profile.SoundEnabled);
		Assert.Equal(0, AudioListener.volume);
		string folder = Application.persistentDataPath;
		Game.Do("quit");
		// Volume set back by hand so a 0 after the new start can only come from the saved profile.
		AudioListener.volume = 1;
		Game.Start(folder);
		Game.Do("run 1");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("Off", GameObject.Find("Menu/Sound").GetComponent<UIStateToggleBtn>().StateName);
	}

	[Fact]
	public void LoadingButtonsLightInTurnAndWrap()
	{
		Game.Start();
		Game.Do("tap Menu/Play", "run 7");
		int[] lit = new int[4];
		for (int step = 0; step < 4; step++)
		{
			// n rises, so lit keeps the highest active dot; sampled 7, 22, 37 and 52 frames after
			// Play, the lit dot should go 1, 2, 3 and wrap to 1.
			for (int n = 1; n <= 3; n++)
				if (Dot(n) == UIButton.CONTROL_STATE.ACTIVE)
					lit[step] = n;
			Game.Do("run 15");
		}
		Assert.Equal(new[] { 1, 2, 3, 1 }, lit);
	}
}
