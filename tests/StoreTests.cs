/*
 * Tests drive the store, equipment, coin-pack and ad-point flows with Game.Do scripts that load a
 * scene, run frames, tap object paths and dump texts. They then check Profile coins, item flags
 * and the shown text. The Equip and Consumable helpers return the shared item data, and tests set
 * its bought and equipped flags directly between scripted steps. Each test calls Game.Start first,
 * and the pack test expects zero coins right after it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreTests
{
	static EquipmentItemData Equip(string name)
	{
		// First throws if no equipment has that name, so a misspelled name fails the test here.
		return InventoryDispatcher.getEquipmentList().First(e => e.name == name);
	}

	static ConsumableItemData Consumable(ItemData.ItemGroup group)
	{
		return InventoryDispatcher.getConsumableByType(group);
	}

	[Fact]
	public void BuyTakesThePriceAddsTheItemAndKeepsTheSelection()
	{
		Game.Start();
		Profile.TotalCoins = 2000;
		// Row 1 adds one Boost1, and the price is 300 (2000 goes to 1700).
		Game.Do("load EquipScene", "run 3", "tap Store/List/Item(Clone)[1]", "tap Store/Popup/Buy", "run 1");
		Assert.Equal(1, Consumable(ItemData.ItemGroup.Boost1).count);
		Assert.Equal(1700, Profile.TotalCoins);
		Assert.Equal(2, InventoryEquipmentManager.Instance.scrollList.SelectedItem.Index);
		string texts = Game.Do("texts");
		Assert.Contains("Store/Coins: 1700", texts);
		Assert.Contains("Store/List/Item(Clone)[1]/Description: Owned: 1", texts);

		// The amulet is marked bought and equipped first, so the test can show that buying a glove
		// unequips it.
		Equip("ItemAmulet1").bought = Equip("ItemAmulet1").equipped = true;
		Game.Do("tap Store/List/Item(Clone)[6]", "tap Store/Popup/Buy", "run 1");
		Assert.Equal(200, Profile.TotalCoins);
		Assert.True(Equip("ItemGlove1").bought && Equip("ItemGlove1").equipped);
		Assert.False(Equip("ItemAmulet1").equipped);
		Assert.Contains("Store/List/Item(Clone)[6]/Name: Glove II", Game.Do("texts"));

		// Too few coins: the alert asks to buy coins, nothing changes.
		string log = Game.Do("tap Store/List/Item(Clone)[6]", "tap Store/Popup/Buy");
		// The same row now targets Glove II, which 200 coins cannot pay for.
		Assert.Contains("Buy coins?", log);
		Assert.Equal(200, Profile.TotalCoins);
		Assert.False(Equip("ItemGlove2").bought);
	}

	[Fact]
	public void EquipOnAnOwnedRowUnequipsTheOthers()
	{
		Game.Start();
		Equip("ItemGlove1").bought = Equip("ItemGlove1").equipped = true;
		Equip("ItemMask1").bought = true;
		string texts = Game.Do("load EquipScene", "run 3", "texts");
		// The trailing newline makes the match cover the whole button text, not just a prefix.
		Assert.Contains("Equip(Clone)[0]/Button: Unequip\n", texts);
		Assert.Contains("Equip(Clone)[1]/Button: Equip\n", texts);

		Game.Do("tap Store/List/Equip(Clone)[1]/Button");
		Assert.True(Equip("ItemMask1").equipped);
		Assert.False(Equip("ItemGlove1").equipped);
		texts = Game.Do("texts");
		Assert.Contains("Equip(Clone)[0]/Button: Equip\n", texts);
		Assert.Contains("Equip(Clone)[1]/Button: Unequip\n", texts);

		// Tapping the equipped row's button again unequips it, so nothing stays equipped.
		Game.Do("tap Store/List/Equip(Clone)[1]/Button");
		Assert.Null(InventoryDispatcher.getEquippedEquipment());
	}

	[Fact]
	public void PackPurchaseIsRefusedAndOnlyASuccessCreditsIt()
	{
		Game.Start();
		// Tapping a pack only hides the progress alert; coins stay 0 until the store reports
		// success.
		string log = Game.Do("load GetCoinsScene", "run 2", "tap GetCoins/Pack2", "tap GetCoins/FreeCoins");
		Assert.Contains("[alert] progress hidden", log);
		Assert.Contains("[ads] offers shown", log);
		Assert.Equal(0, Profile.TotalCoins);

		// A success for coins_pack_2 credits 2500 coins and updates the credits label.
		IABAndroidManager.RaisePurchaseSucceeded("coins_pack_2");
		Assert.Equal(2500, Profile.TotalCoins);
		Assert.Contains("GetCoins/Credits: 2500", Game.Do("texts"));
	}

	[Fact]
	public void TapPointsAreCreditedOnlyWhenTheyRise()
	{
		Game.Start();
		com.tapjoy.TapjoyConnect ads = com.tapjoy.TapjoyConnect.getTapjoyConnectInstance();
		Profile.TotalCoins = 50;
		// Start: 50 coins plus 100 new points gives 150, and TapCoins keeps 100 as the last seen
		// balance.
		ads.awardTapPoints(100);
		Game.Do("load GetCoinsScene", "run 160");
		Assert.Equal(150, Profile.TotalCoins);
		Assert.Equal(100, Profile.TapCoins);
		Assert.Contains("GetCoins/Credits: 150", Game.Do("run 160", "texts"));

		ads.spendTapPoints(40);
		Game.Do("run 160");
		Assert.Equal(150, Profile.TotalCoins);
		// The balance went 100, then 60, then 130, and only the rise above the stored 100 is
		// credited: 150 + 30 = 180.
		ads.awardTapPoints(70);
		Game.Do("run 320");
		Assert.Equal(180, Profile.TotalCoins);
		Assert.Equal(130, Profile.TapCoins);
	}

	[Theory]
	[InlineData("", "ItemGlove1 ItemMask1 ItemAmulet1")]
	[InlineData("ItemAmulet1 ItemGlove1", "ItemGlove1 ItemAmulet1 ItemGlove2 ItemMask1 ItemAmulet2")]
	[InlineData("ItemGlove1 ItemGlove2 ItemMask2", "ItemGlove2 ItemMask2 ItemMask1 ItemAmulet1")]
	public void AvailableEquipmentsAreTheLastBoughtThenTheNextOfEachGroup(string bought, string expected)
	{
		Game.Start();
		// RemoveEmptyEntries makes the empty case mark nothing bought.
		foreach (string name in bought.Split(' ', System.StringSplitOptions.RemoveEmptyEntries))
			Equip(name).bought = true;
		// Case 3 lists Glove2 and Mask2 first, then the unbought Mask1 and Amulet1, and has no
		// further glove.
		Assert.Equal(expected, string.Join(" ", InventoryDispatcher.getAvailableEquipments().Select(e => e.name)));
	}

	[Theory]
	[InlineData(0, "", null)]
	[InlineData(500, "", "2")]
	[InlineData(1500, "", "8")]
	[InlineData(1500, "ItemGlove1", "7")]
	public void AvailableItemsCountTheAffordableOnes(int coins, string bought, string shown)
	{
		Game.Start();
		Profile.TotalCoins = coins;
		if (bought.Length > 0)
			Equip(bought).bought = true;
		string texts = Game.Do("load StartMenuScene", "run 2", "texts");
		// A null count means the label is absent; with 1500 coins, owning Glove1 lowers the count
		// from 8 to 7.
		if (shown == null)
			Assert.DoesNotContain("Menu/Available/Count", texts);
		else
			Assert.Contains("Menu/Available/Count: " + shown + "\n", texts);
	}

	[Theory]
	[InlineData(0, "(0 to 2)")]
	[InlineData(2, "(0 to 2)")]
	[InlineData(3, "(2 to 4)")]
	[InlineData(100, "(More than 24)")]
	[InlineData(float.PositiveInfinity, "")]
	public void NumberGroupsGiveTheFirstRangeReachingTheValue(float value, string group)
	{
		Dictionary<string, float> ranges = new Dictionary<string, float>();
		ranges.Add("(0 to 2)", 2);
		ranges.Add("(2 to 4)", 4);
		ranges.Add("(More than 24)", float.MaxValue);
		// Infinity exceeds even float.MaxValue, so no range reaches it and the result is empty.
		Assert.Equal(group, NumberGroups.Get(ranges, value));
	}
}
