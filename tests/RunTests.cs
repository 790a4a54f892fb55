/*
 * Plays whole runs through host commands and checks what ends up in the profile and on screen:
 * start-up, jumping, lives, results, saving and reopening, piece spots, distance, hits, falls and
 * the HUD lives. StartRun makes a new profile, loads GameScene, turns the tutorial off on the
 * mission list and presses Return before running frames. Saved decrypts game_data.xml, which is
 * kept encrypted, and RunToResults steps frames until ResultsScene takes over.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;
using Xunit;

public class RunTests
{
	// A new profile, GameScene loaded, the tutorial turned off on the mission list, then Play.
	static void StartRun(int frames = 30)
	{
		Game.Start();
		Game.Do("load GameScene", "run 3", "tap CurrentMissions/TutorialToggle", "key Return", "run " + frames);
	}

	static string Saved(string folder)
	{
		return Profile.Decrypt(File.ReadAllText(Path.Combine(folder, "game_data.xml")));
	}

	static void RunToResults()
	{
		// Up to 1500 single frames; the extra frame after the switch lets ResultsScene run once
		// before its texts are read.
		for (int i = 0; i < 1500 && Application.loadedLevelName == "GameScene"; i++)
			Engine.RunFrames(1);
		Assert.Equal("ResultsScene", Application.loadedLevelName);
		Engine.RunFrames(1);
	}

	[Fact]
	public void StartUpCreatesProfileAndMenuShowsCoinsAndAffordableItems()
	{
		string folder = null;
		// Start runs inside Output so the start-up messages of analytics, ads, billing and the
		// portal button are captured.
		string log = Game.Output(() => folder = Game.Start());
		Assert.Equal("StartMenuScene", Application.loadedLevelName);
		Assert.False(string.IsNullOrEmpty(Profile.userId));
		Assert.Equal(0, Profile.TotalCoins);
		foreach (string started in new[] { "[analytics] session start", "[ads] connected", "[billing] init" })
			Assert.Contains(started, log);
		// The portal button sits at the top right: one button width in from the screen's width.
		Assert.Contains("[thumbr] button shown at (" + (Screen.width - Thumbr.buttonSize.x) + ", " + Thumbr.buttonSize.y + ")", log);
		Assert.Contains("Menu/Coins: 0", Game.Do("run 1", "texts"));

		Profile.TotalCoins = 800;
		// The save is deleted before the menu reloads, so finding 800 coins in it afterwards shows
		// the reload saved the profile again.
		File.Delete(Path.Combine(folder, "game_data.xml"));
		string texts = Game.Do("load StartMenuScene", "run 2", "texts");
		Assert.Contains("Menu/Coins: 800", texts);
		Assert.Contains("Menu/Available/Count: 4", texts);
		Assert.Contains("<totalCoins>800</totalCoins>", Saved(folder));

		// On iOS analytics starts its session through the iOS plug-in, with the Android one left alone.
		Application.platform = RuntimePlatform.IPhonePlayer;
		// Android is restored in finally, so later starts run on the platform the others expect.
		try { log = Game.Output(() => Game.Start()); } finally { Application.platform = RuntimePlatform.Android; }
		Assert.Contains("[analytics] ios session start", log);
		Assert.DoesNotContain("[analytics] session start", log);
	}

	[Fact]
	public void RunJumpsScoresLosesLivesAndEndsInResults()
	{
		Game.Start();
		string missions = Game.Do("load GameScene", "run 3", "tap CurrentMissions/TutorialToggle", "texts");
		Assert.Contains("CurrentMissions/Mission 1/Name", missions);
		Assert.True(GameManager.isPaused());
		// Two taps three frames apart: the second is a double jump, counted once, and lifts the
		// character above y = 2.
		Game.Do("key Return", "run 30", "tap HUD/TapButton", "run 3", "tap HUD/TapButton", "run 3");
		Assert.False(GameManager.isPaused());
		Assert.Equal(1, Running.Instance.doubleJumpCounter);
		Assert.True(Character.Instance.myTransform.position.y > 2);

		// Up to 900 frames for the first lost life; the third life's toggle then reads state 1.
		for (int i = 0; i < 900 && GameManager.Lives == 3; i++)
			Engine.RunFrames(1);
		Assert.Equal(2, GameManager.Lives);
		Assert.Equal(1, GameObject.Find("HUD/Wood/Life3").GetComponent<UIStateToggleBtn>().StateNum);
		string hud = Game.Do("texts");
		Assert.True(GameResult.Score > 0 && GameResult.Distance > 0);
		Assert.Contains("HUD/Score: " + GameResult.Score, hud);
		Assert.Contains("HUD/Distance: " + GameResult.Distance, hud);

		// With one life left, the next loss must end the run within RunToResults' 1500 frames.
		LifeManager.Instance.SetLife(1);
		RunToResults();
		Assert.Contains("Results/Score: " + GameResult.Score, Game.Do("texts"));
	}

	[Fact]
	public void ResultsAddTheRunToTheProfileAndOfferTheStore()
	{
		string folder = Game.Start();
		// The score is expected to be added to these 1400 coins, and the run's distance to become
		// the best run.
		Profile.TotalCoins = 1400;
		Profile.PlayTime = 900;
		Game.Do("load GameScene", "run 3", "tap CurrentMissions/TutorialToggle", "key Return", "run 150");
		string log = Game.Output(() =>
		{
			LifeManager.Instance.ZeroLife();
			RunToResults();
		});
		int score = GameResult.Score, distance = GameResult.Distance;
		Assert.True(score > 0 && distance > 0);
		Assert.Equal(1400 + score, Profile.TotalCoins);
		Assert.Equal(distance, Profile.BestRun);
		Assert.Contains("<totalDistance>" + distance + "</totalDistance>", Saved(folder));
		string texts = Game.Do("texts");
		foreach (string shown in new[] { "Results/Score: " + score, "Results/Distance: " + distance, "Results/BestRun: " + distance })
			Assert.Contains(shown, texts);

		Assert.Contains("[alert] New items", log);
		Game.Do("alert Yes", "run 2");
		Assert.Equal("EquipScene", Application.loadedLevelName);
	}

	[Fact]
	public void ProfileSurvivesQuitAndNewStart()
	{
		string folder = Game.Start();
		string id = Profile.userId;
		Game.Do("load GameScene", "run 3", "tap CurrentMissions/TutorialToggle", "key Return", "run 150");
		LifeManager.Instance.ZeroLife();
		RunToResults();
		// Changed after the results, so only the save on quit can carry it to the next start.
		InventoryDispatcher.getConsumableList()[0].count = 2;
		int coins = Profile.TotalCoins, best = Profile.BestRun;
		Assert.True(coins > 0);
		Game.Do("quit");
		// On disk the file is encrypted, so the plain field name never appears.
		Assert.DoesNotContain("totalCoins", File.ReadAllText(Path.Combine(folder, "game_data.xml")));

		Game.Start(folder);
		Assert.Equal(id, Profile.userId);
		Assert.Equal(coins, Profile.TotalCoins);
		Assert.Equal(best, Profile.BestRun);
		// Still off because the tutorial was turned off on the mission list before the run.
		Assert.False(Profile.RunTutorial);
		Assert.Equal(2, InventoryDispatcher.getConsumableList()[0].count);
		Assert.Contains("Menu/Coins: " + coins, Game.Do("run 1", "texts"));

		// A save that can't be opened starts a new profile that is never saved over it.
		string path = Path.Combine(folder, "game_data.xml"), kept = File.ReadAllText(path);
		// FileShare.None holds the file exclusively, so the game can neither read nor write it;
		// the start falls back to 0 coins and quitting leaves the kept text untouched.
		using (new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
		{
			Game.Start(folder);
			Assert.Equal(0, Profile.TotalCoins);
			Game.Do("quit");
		}
		Assert.Equal(kept, File.ReadAllText(path));
		// A save that can't be decrypted starts a new profile, saved in its place.
		File.WriteAllText(path, "broken");
		Game.Start(folder);
		Assert.Equal(0, Profile.TotalCoins);
		Assert.Contains("<totalCoins>0</totalCoins>", Saved(folder));
	}

	[Fact]
	public void ClonedPiecesFindTheSpotsOfTheirOwnName()
	{
		StartRun();
		// Names ending in letters of "(Clone)": only the suffix is taken off.
		Trunk trunk = Host.GameData.Trunks()[0];
		trunk.gameObject.name = "TrunkLine";
		// The holder is registered under the renamed trunk's full name, so it is found only if
		// nothing but the "(Clone)" suffix is removed.
		Engine.RegisterResource("TrunkSpotsHolders/TrunkLine", Resources.Load("TrunkSpotsHolders/Trunk1"));
		string log = Game.Output(() =>
		{
			UnityEngine.Object.Instantiate(Host.GameData.Piece("PlatformLine", 24));
			UnityEngine.Object.Instantiate(trunk);
			Engine.RunFrames(1);
		});
		Assert.DoesNotContain("nao encontrado", log);
	}

	[Fact]
	public void DistanceCountsForwardMotionOnly()
	{
		StartRun();
		DistanceManager distance = DistanceManager.Instance;
		Transform character = Character.Instance.myTransform;
		// Trace: back 10, then forward 6 still leaves the character 4 short of where it was, so
		// nothing counts; forward 8 more ends 4 past it, and only those 4 are added.
		distance.UpdateDistance();
		int before = distance.Amount;
		character.position -= new Vector3(10, 0, 0);
		distance.UpdateDistance();
		character.position += new Vector3(6, 0, 0);
		distance.UpdateDistance();
		Assert.Equal(before, distance.Amount);
		character.position += new Vector3(8, 0, 0);
		distance.UpdateDistance();
		Assert.Equal(before + 4, distance.Amount);
	}

	[Theory]
	[InlineData(false, 2)]
	[InlineData(true, 3)]
	public void AHitCostsALifeUnlessNaturesEssenceIsActive(bool essence, int livesLeft)
	{
		StartRun(60);
		if (essence)
			AvatarChangesManager.EnableNaturesEssence();
		Enemy enemy = (Enemy)UnityEngine.Object.FindObjectOfType(typeof(Enemy));
		// An enemy found in the scene is hit directly; with Nature's Essence it is neutralized and
		// no life is lost.
		GameManager.CharacterHit(enemy);
		Assert.Equal(livesLeft, GameManager.Lives);
		Assert.Equal(essence, enemy.neutralized);
	}

	[Fact]
	public void ZeroLivesEndsTheRun()
	{
		StartRun();
		// From 2 lives, the first loss keeps the character running and the second kills it, which
		// leads to results.
		LifeManager.Instance.SetLife(2);
		LifeManager.Instance.DecreaseLife();
		Assert.Equal(Character.Mode.Running, Character.Instance.mode);
		LifeManager.Instance.DecreaseLife();
		Assert.Equal(Character.Mode.Dead, Character.Instance.mode);
		RunToResults();
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void AFallEndsTheRun(bool fairy)
	{
		Game.Start();
		// Set before GameScene loads; with no input the character falls more than 10 below the
		// platforms' lower limit with lives left.
		InventoryDispatcher.getConsumableByType(ItemData.ItemGroup.Fairy).count = fairy ? 1 : 0;
		Game.Do("load GameScene", "run 3", "tap CurrentMissions/TutorialToggle", "key Return");
		Character character = Character.Instance;
		for (int i = 0; i < 600 && character.mode != Character.Mode.Dead; i++)
			Engine.RunFrames(1);
		Assert.True(GameManager.Lives > 0);
		Assert.True(character.myTransform.position.y < PlatformController.Instance.limit.min - 10);
		if (!fairy)
		{
			RunToResults();
			return;
		}
		// With a fairy the fall opens the continue popup and pauses; Yes resumes on the ground and
		// uses the fairy up.
		Game.Do("run 30");
		Assert.True(ContinuePopupControl.Instance.gameObject.active && GameManager.isPaused());
		Game.Do("tap ContinuePopup/Yes", "run 30");
		Assert.Equal(Character.Mode.Running, character.mode);
		Assert.True(character.controller.isGrounded);
		Assert.Equal(0, InventoryDispatcher.getConsumableByType(ItemData.ItemGroup.Fairy).count);
	}

	[Fact]
	public void LivesAreNeverShownAboveTheMaximum()
	{
		StartRun();
		// Four lives, above the current maximum: Life4 stays hidden until the maximum is raised to
		// 4.
		LifeManager.Instance.SetLife(4);
		Predicate<Life> life4 = life => life.name == "Life4";
		Assert.True(HUD.Instance.lives.TrueForAll(life => life.gameObject.active || life4(life)));
		Assert.False(HUD.Instance.lives.Find(life4).gameObject.active);
		LifeManager.Instance.SetMaxLife(4);
		Assert.True(HUD.Instance.lives.Find(life4).gameObject.active);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void SavedItemListsRestoredOnlyWhenTheirLengthsMatch(bool lengthsMatch)
	{
		// With extra 0 the lists hold 5 consumables and 6 equipment flags, the lengths treated
		// here as matching; extra 1 makes both one longer, and both are then ignored.
		string folder = Directory.CreateTempSubdirectory("cynorex").FullName;
		int extra = lengthsMatch ? 0 : 1;
		ProfileData data = new ProfileData
		{
			runTutorial = false,
			missionsData = new List<int> { 1 },
			consumableItemsCount = new List<int>(new int[5 + extra]) { [0] = 3 },
			equipmentItemsBought = new List<bool>(new bool[6 + extra]) { [0] = true },
			currentEquippedItem = 0,
		};
		MemoryStream xml = new MemoryStream();
		new XmlSerializer(typeof(ProfileData)).Serialize(xml, data);
		// Written as the game stores it: XML of ProfileData, encrypted.
		File.WriteAllText(Path.Combine(folder, "game_data.xml"), Profile.Encrypt(System.Text.Encoding.UTF8.GetString(xml.ToArray())));

		Game.Start(folder);
		Assert.Equal(lengthsMatch ? 3 : 0, InventoryDispatcher.getConsumableList()[0].count);
		Assert.Equal(lengthsMatch, InventoryDispatcher.getEquipmentList()[0].bought);
		Assert.Equal(lengthsMatch, InventoryDispatcher.getEquipmentList()[0].equipped);
		// Missions pair by index: the saved ones are restored, missions past the saved list start open.
		List<Mission> missions = MissionDispatcher.getAllMissions();
		Assert.Equal(Mission.State.Completed, missions[0].state);
		Assert.Equal(Mission.State.Opened, missions[1].state);
	}

	[Fact]
	public void ATapWhileTheMissionListPausesDoesNotJump()
	{
		Game.Start();
		// The tap comes while the mission list pauses the game, so after Return and 5 frames the
		// character is still low, below y = 1.
		Game.Do("load GameScene", "run 3", "tap CurrentMissions/TutorialToggle", "tap HUD/TapButton", "key Return", "run 5");
		Assert.False(GameManager.isPaused());
		Assert.True(Character.Instance.myTransform.position.y < 1);
	}
}
