/*
 * Runs with skills, equipment and consumables in GameScene. Play makes a new profile, sets each
 * listed consumable to 1, passes every equipment item to the equip callback, then starts a run
 * without the tutorial and returns the log, whose printout of the hard distribution
 * HardDistribution parses. Spawn puts a pickup copy near the character and EnemyAhead waits for a
 * live enemy just ahead.
 */
using System;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Flying, skills and equipment, consumables in a run (GameScene through the host).
public class SkillsTests
{
	// A new profile holding these items (as the store leaves them), then a run without the tutorial.
	static string Play(Action<EquipmentItemData> equip = null, params ItemData.ItemGroup[] owned)
	{
		Game.Start();
		foreach (ItemData.ItemGroup group in owned)
			Count(group, 1);
		if (equip != null)
			foreach (EquipmentItemData item in InventoryDispatcher.getEquipmentList())
				equip(item);
		string log = Game.Do("load GameScene", "run 5", "tap CurrentMissions/TutorialToggle", "key Return", "run 5");
		Assert.False(GameManager.isPaused());
		return log;
	}

	static int Count(ItemData.ItemGroup group, int set = -1)
	{
		ConsumableItemData item = InventoryDispatcher.getConsumableByType(group);
		if (set >= 0)
			item.count = set;
		return item.count;
	}

	static Action<EquipmentItemData> Equip(ItemData.ItemGroup group, int level)
	{
		// Both flags are true for the one group and level asked for and false for every other
		// item, so no other item stays bought or equipped.
		return item => item.bought = item.equipped = item.group == group && item.level == level;
	}

	static T Spawn<T>(T prefab, Vector3 offset) where T : Component
	{
		T copy = (T)UnityEngine.Object.Instantiate(prefab);
		copy.transform.position = Character.Instance.transform.position + offset;
		return copy;
	}

	static Enemy EnemyAhead()
	{
		// Up to 300 checks two frames apart for an enemy not yet neutralized 3 to 8 units ahead of
		// the character; otherwise it fails with the host's state dump.
		for (int i = 0; i < 300; i++)
		{
			float x = Character.Instance.transform.position.x;
			foreach (Enemy e in UnityEngine.Object.FindObjectsOfType(typeof(Enemy)))
				if (!e.neutralized && e.transform.position.x > x + 3 && e.transform.position.x < x + 8)
					return e;
			Engine.RunFrames(2);
		}
		throw new Exception("no enemy came " + Game.Do("state"));
	}

	static int[] HardDistribution(string log)
	{
		// Four weights in the order Blessed, PowerUp, EnergyBonus, None, each possibly preceded by
		// spaces.
		Match m = Regex.Match(log, "\"Blessed\" :\\s*(\\d+), \"PowerUp\" :\\s*(\\d+), \"EnergyBonus\" :\\s*(\\d+), \"None\" :\\s*(\\d+)");
		Assert.True(m.Success, log);
		return new int[] { int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value), int.Parse(m.Groups[3].Value), int.Parse(m.Groups[4].Value) };
	}

	[Fact]
	public void BlessedStoneFliesThenLandsRunning()
	{
		Play();
		int entered = 0, left = 0, distance = 0;
		// Counters start at 0 here, so each counts only the entries and exits after this point.
		Transforming.OnEnterFlyingMode += () => entered++;
		Transforming.OnExitFlyingMode += () => left++;
		// The stone is placed 3 ahead and 1 up, in the character's path.
		Spawn(PickupController.Instance.blessedStonePrefab, new Vector3(3, 1, 0));
		Game.Do("run 60");
		Assert.Equal(Character.Mode.Flying, Character.Instance.mode);
		Assert.Equal(1, entered);
		Game.Do("tap HUD/TapButton");
		Assert.True(Flying.Instance.speed.y > 0);
		// Tracks the longest flight distance until the character runs again, for at most 400
		// frames.
		for (int i = 0; i < 400 && Character.Instance.mode != Character.Mode.Running; i++)
		{
			distance = Math.Max(distance, Character.Instance.flightDistance);
			Engine.RunFrames(1);
		}
		Assert.Equal(Character.Mode.Running, Character.Instance.mode);
		Assert.Equal(1, left);
		Assert.True(distance > 50, "flight distance " + distance);
	}

	[Theory]
	[InlineData("glove")]
	[InlineData("amulet")]
	[InlineData("powerUp")]
	public void SkillNeutralizesEnemy(string skill)
	{
		Play(skill == "amulet" ? Equip(ItemData.ItemGroup.Amulet, 1) : null);
		if (skill == "powerUp")
		{
			// The power-up spawned 1 ahead is taken within 2 frames, turning on Nature's Essence.
			Spawn(PickupController.Instance.powerUpPrefab, new Vector3(1, 1, 0));
			Game.Do("run 2");
			Assert.True(AvatarChangesManager.NaturesEssenceEnabled());
		}
		Enemy enemy = EnemyAhead();
		if (skill == "glove")
		{
			// Pressed again while active: it does not start again, so it ends a second after the first press.
			Game.Do("tap HUD/SpecialButton", "run 14", "tap HUD/SpecialButton", "run 20");
			Assert.False(NaturesTouch.Instance.Activated);
		}
		if (skill == "amulet")
		{
			Game.Do("tap HUD/SpecialButton");
			Assert.True(Character.Instance.CometMode);
		}
		Game.Do("run 20");
		Assert.True(enemy.neutralized);
		if (skill == "amulet")
		{
			// The dash over, its hit handler is gone, so the next dash's hits count once.
			Assert.False(Character.Instance.CometMode);
			WeaponHit hit = NaturesDash.Instance.effect.GetComponent<WeaponHit>();
			Assert.Null(typeof(WeaponHit).GetField("OnHit", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(hit));
		}
		// Exactly one enemy neutralized, counted as a power-up kill only in that case, and no life
		// lost.
		Assert.Equal(1, EnemyManager.Instance.neutralizedEnemies);
		Assert.Equal(skill == "powerUp" ? 1 : 0, EnemyManager.Instance.neutralizedEnemiesByPowerUp);
		Assert.Equal(3, LifeManager.Instance.lives);
	}

	[Fact]
	public void ExtraLifeAndStartingBoostAreUsedAndSaved()
	{
		Play(null, ItemData.ItemGroup.ExtraLife, ItemData.ItemGroup.Boost1);
		Assert.Contains("ConsumableItems/ExtraLife/Count: 1", Game.Do("texts"));
		// The first F1 uses the held extra life, raising lives to 4; the second finds none left
		// and changes nothing.
		Game.Do("key F1");
		Assert.Equal(4, LifeManager.Instance.lives);
		Game.Do("key F1");
		Assert.Equal(4, LifeManager.Instance.lives);
		float x = Character.Instance.transform.position.x;
		Game.Do("tap ConsumableItems/StartingBoost1/Button");
		Assert.Equal(Character.Mode.StartingBoost, Character.Instance.mode);
		// At most 300 frames of the boost, which must carry the character more than 100 units.
		for (int i = 0; i < 300 && Character.Instance.mode != Character.Mode.Running; i++)
			Engine.RunFrames(1);
		Assert.Equal(Character.Mode.Running, Character.Instance.mode);
		Assert.True(Character.Instance.transform.position.x > x + 100);
		// Count 0 (boost 1 used up, boost 2 never held): the keys do nothing.
		Assert.DoesNotContain("Exception", Game.Do("key F2", "key F3"));
		Assert.Equal(Character.Mode.Running, Character.Instance.mode);
		// A new start on the same folder shows both counts at 0, so their use was saved.
		Game.Start(Application.persistentDataPath);
		Assert.Equal(0, Count(ItemData.ItemGroup.ExtraLife));
		Assert.Equal(0, Count(ItemData.ItemGroup.Boost1));
	}

	[Theory]
	[InlineData(Character.Mode.Running, false, true, true)]
	[InlineData(Character.Mode.Running, true, true, false)]
	[InlineData(Character.Mode.StartingBoost, false, true, false)]
	[InlineData(Character.Mode.Flying, false, false, false)]
	[InlineData(Character.Mode.Transforming, false, false, false)]
	public void HudItemsOnlyWhileRunning(Character.Mode mode, bool popup, bool extraLifeUsed, bool boostUsed)
	{
		Play(null, ItemData.ItemGroup.ExtraLife, ItemData.ItemGroup.Boost1);
		// Mode and popup are forced directly. Running takes both items unless the random equipment
		// popup shows, which blocks the boost only; StartingBoost takes the extra life alone;
		// Flying and Transforming take neither.
		Character.Instance.mode = mode;
		RandomEquipInfo.Instance.showing = popup;
		Game.Do("key F1", "key F2");
		Assert.Equal(extraLifeUsed ? 0 : 1, Count(ItemData.ItemGroup.ExtraLife));
		Assert.Equal(boostUsed ? 0 : 1, Count(ItemData.ItemGroup.Boost1));
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	public void EquippedLevelIsOneBased(int level)
	{
		Play(Equip(ItemData.ItemGroup.Amulet, level));
		Assert.Equal(level, NaturesDash.Instance.Level);
		// distances is indexed from 0, so level 1 reads distances[0] and level 2 distances[1].
		Assert.Equal(NaturesDash.Instance.distances[level - 1], NaturesDash.Instance.Distance);
	}

	[Fact]
	public void RandomEquipmentCyclesMaskAmuletGloveUpToSixPicks()
	{
		Play();
		// Allowed with nothing equipped and no picks yet.
		Assert.True(RandomEquip.UseRandomEquipInGame());
		for (int pick = 1; pick <= 3; pick++)
		{
			// The second pick comes in the same run as the first: the amulet takes the mask's place.
			if (pick == 3)
				Game.Do("load GameScene", "run 5", "key Return", "run 5");
			// The first RandomEquip under the parent, inactive ones included, is switched on and
			// moved 1 ahead and 1 up so the next frames collect it.
			RandomEquip pickup = RandomEquipInit.Instance.objectsParent.GetComponentsInChildren<RandomEquip>(true)[0];
			pickup.gameObject.SetActiveRecursively(true);
			pickup.transform.position = Character.Instance.transform.position + new Vector3(1, 1, 0);
			string log = Game.Do("run 2");
			RandomEquipInfo info = RandomEquipInfo.Instance;
			Assert.True(info.showing && GameManager.isPaused());
			// Pick n shows the mask, the amulet and the glove in turn.
			Assert.True(new GameObject[] { info.mask, info.amulet, info.glove }[pick - 1].active);
			if (pick == 1)
				Assert.Equal(new int[] { 8, 10, 62, 20 }, HardDistribution(log));
			Assert.Equal(pick == 1, AvatarChangesManager.Instance.tribalMask.Activated());
			Assert.Equal(pick == 2, NaturesDash.Instance.Activated());
			// 100 frames for the popup to close and the game to resume before the next pick.
			Game.Do("run 100");
			Assert.False(info.showing || GameManager.isPaused());
		}
		Assert.Equal(3, Profile.LastRandomEquipPicked);
		Profile.LastRandomEquipPicked = 5;
		// Picks are allowed up to a count of 5 and stop at 6; any equipped item also turns random
		// equipment off.
		Assert.True(RandomEquip.UseRandomEquipInGame());
		Profile.LastRandomEquipPicked = 6;
		Assert.False(RandomEquip.UseRandomEquipInGame());
		Profile.LastRandomEquipPicked = 0;
		InventoryDispatcher.getEquipmentList()[0].equipped = true;
		Assert.False(RandomEquip.UseRandomEquipInGame());
	}

	[Theory]
	[InlineData(0, 0)]
	[InlineData(1, 1)]
	[InlineData(2, 2)]
	public void MaskRaisesHardDistributionKeepingTheSum(int maskLevel, int increase)
	{
		int[] weights = HardDistribution(Play(maskLevel > 0 ? Equip(ItemData.ItemGroup.Mask, maskLevel) : null));
		// Worked: mask level 2 adds 2 to Blessed and PowerUp and takes 4 from EnergyBonus, giving
		// 5, 7, 68, 20.
		Assert.Equal(new int[] { 3 + increase, 5 + increase, 72 - 2 * increase, 20 }, weights);
		Assert.Equal(100, weights[0] + weights[1] + weights[2] + weights[3]);
	}

	[Fact]
	public void UseItemActsPerGroup()
	{
		Play(null, ItemData.ItemGroup.ExtraLife, ItemData.ItemGroup.Boost1, ItemData.ItemGroup.Boost3, ItemData.ItemGroup.Fairy);
		HUDConsumableItensControl control = HUDConsumableItensControl.Instance;
		// The argument 5 becomes both the maximum and the current lives, and the extra life can't
		// be played again.
		control.UseItem(control.extraLife, new object[] { 5 });
		Assert.Equal(5, LifeManager.Instance.maxLives);
		Assert.Equal(5, LifeManager.Instance.lives);
		Assert.False(control.extraLife.Playable);
		// Boost 3 starts the boost at level 3 and only that boost becomes unplayable; boost 1 can
		// still be played.
		control.UseItem(control.startingBoost3, new object[] { 3 });
		Assert.Equal(Character.Mode.StartingBoost, Character.Instance.mode);
		Assert.Equal(3, AvatarChangesManager.Instance.startingBoost.Level);
		Assert.False(control.startingBoost3.Playable);
		Assert.True(control.startingBoost1.Playable);
		// No group: the fairy's continue, taken only when one is held.
		Assert.True(LifeManager.Instance.hasContinue);
		// Lives read 3 afterwards, down from the 5 set above.
		control.UseItem(null);
		Assert.Equal(0, Count(ItemData.ItemGroup.Fairy));
		Assert.False(LifeManager.Instance.hasContinue);
		Assert.Equal(3, LifeManager.Instance.lives);
	}
}
