/*
 * Builds the objects under the Persistent root, which carries MakePersistent: the profile,
 * purchase and service keys, alerts, billing events, URLs, the game result, the item catalogue and
 * the missions. FakeDeltaTime and AppUp are created at the scene root instead, and AppUp is set to
 * load IntroScene on success. The catalogue and the missions are plain child objects whose data
 * components are filled in here.
 */
using UnityEngine;

namespace Host
{
	/// <summary>
	/// The objects that live across scenes, then on to the intro movie.
	/// </summary>
	public static class FirstScene
	{
		public static void Build()
		{
			GameObject root = SceneKit.Obj("Persistent");
			SceneKit.Add<MakePersistent>(root);
			SceneKit.Add<Profile>(SceneKit.Obj("Profile", root));

			GameObject persistent = SceneKit.Obj("PersistentObject", root);
			PersistentObject po = SceneKit.Add<PersistentObject>(persistent);
			po.tapJoyAppID = "tapjoy-app-id";
			po.tapJoySecretKey = "tapjoy-secret";
			po.androidBillingKey = "billing-key";
			InAppPurchase purchase = SceneKit.Add<InAppPurchase>(persistent);
			// Product ids and coin amounts line up by index: coins_pack_1 gives 1000 coins and
			// coins_pack_5 gives 40000.
			purchase.productIds = new string[] { "coins_pack_1", "coins_pack_2", "coins_pack_3", "coins_pack_4", "coins_pack_5" };
			purchase.productCoins = new int[] { 1000, 2500, 6000, 15000, 40000 };

			SceneKit.Add<FlurryAgent>(SceneKit.Obj("FlurryAgent", root)).androidKey = "flurry-key";
			SceneKit.Add<Alert>(SceneKit.Obj("Alert", root));
			SceneKit.Add<BillingEvents>(SceneKit.Obj("BillingEvents", root));
			SceneKit.Add<FakeDeltaTime>(SceneKit.Obj("FakeDeltaTime"));
			UrlDictionary urls = SceneKit.Add<UrlDictionary>(SceneKit.Obj("UrlDictionary", root));
			urls.facebookUrl = "http://localhost/facebook";
			SceneKit.Add<GameResult>(SceneKit.Obj("GameResult", root));
			SceneKit.Add<Thumbr>(SceneKit.Obj("Thumbr", root));
			Inventory(SceneKit.Obj("Inventory", root));
			Missions(SceneKit.Obj("Missions", root));

			SceneKit.Add<AppUp>(SceneKit.Obj("AppUp")).levelToLoadOnSuccess = "IntroScene";
		}

		static void Inventory(GameObject go)
		{
			SceneKit.Add<InventoryDispatcher>(go);
			Consumable(go, ItemData.ItemGroup.ExtraLife, "ItemExtraLife", 500);
			Consumable(go, ItemData.ItemGroup.Boost1, "ItemBoost1", 300);
			Consumable(go, ItemData.ItemGroup.Boost2, "ItemBoost2", 600);
			Consumable(go, ItemData.ItemGroup.Boost3, "ItemBoost3", 1000);
			Consumable(go, ItemData.ItemGroup.Fairy, "ItemFairy", 800);
			Equipment(go, ItemData.ItemGroup.Glove, "ItemGlove", new float[] { 1500, 4000 });
			Equipment(go, ItemData.ItemGroup.Mask, "ItemMask", new float[] { 1500, 4000 });
			Equipment(go, ItemData.ItemGroup.Amulet, "ItemAmulet", new float[] { 1500, 4000 });
		}

		/// <summary>
		/// Name and description hold language keys rather than text, so ItemBoost1 gets the
		/// description key ItemBoost1Desc; each item gets a blank material as its icon.
		/// </summary>
		static void Fill(ItemData item, ItemData.ItemGroup group, string key, float price)
		{
			item.group = group;
			item.name = key;
			item.description = key + "Desc";
			item.icon = SceneKit.Blank();
			item.normalPrice = price;
		}

		static void Consumable(GameObject parent, ItemData.ItemGroup group, string key, float price)
		{
			Fill(SceneKit.Add<ConsumableItemData>(SceneKit.Obj(key, parent)), group, key, price);
		}

		/// <summary>
		/// Creates one object per price, with levels counted from 1. ItemGlove with prices 1500 and
		/// 4000 yields ItemGlove1 at 1500 and ItemGlove2 at 4000, each with its own Little
		/// description key.
		/// </summary>
		static void Equipment(GameObject parent, ItemData.ItemGroup group, string key, float[] prices)
		{
			for (int level = 1; level <= prices.Length; level++)
			{
				EquipmentItemData item = SceneKit.Add<EquipmentItemData>(SceneKit.Obj(key + level, parent));
				Fill(item, group, key + level, prices[level - 1]);
				item.littleDescription = key + level + "Little";
				item.level = level;
			}
		}

		/// <summary>
		/// Builds three groups, each a MissionGroup object holding its missions as children. The
		/// distance goals are 100, 500 and 1000, the crystal goals 10 and 50, and the enemy goals 1
		/// and 5, ranked from Newbie through Apprentice to Student.
		/// </summary>
		static void Missions(GameObject go)
		{
			SceneKit.Add<MissionDispatcher>(go);
			GameObject group = Group(go, "Distance", "MissionGroupDistance");
			MissionOf<DistanceMission>(group, Mission.Rank.Newbie, "MissionDistance100").goal = 100;
			MissionOf<DistanceMission>(group, Mission.Rank.Apprentice, "MissionDistance500").goal = 500;
			MissionOf<DistanceMission>(group, Mission.Rank.Student, "MissionDistance1000").goal = 1000;
			group = Group(go, "Crystals", "MissionGroupCrystals");
			MissionOf<CrystalsMission>(group, Mission.Rank.Newbie, "MissionCrystals10").goal = 10;
			MissionOf<CrystalsMission>(group, Mission.Rank.Apprentice, "MissionCrystals50").goal = 50;
			group = Group(go, "Enemies", "MissionGroupEnemies");
			MissionOf<EnemiesMission>(group, Mission.Rank.Newbie, "MissionEnemies1").goal = 1;
			MissionOf<EnemiesMission>(group, Mission.Rank.Apprentice, "MissionEnemies5").goal = 5;
		}

		static GameObject Group(GameObject parent, string name, string key)
		{
			GameObject go = SceneKit.Obj(name, parent);
			MissionGroup group = SceneKit.Add<MissionGroup>(go);
			group.Name = key;
			group.Icon = SceneKit.Blank();
			return go;
		}

		/// <summary>
		/// The mission's key also serves as its description.
		/// </summary>
		static T MissionOf<T>(GameObject group, Mission.Rank rank, string key) where T : Mission
		{
			T mission = SceneKit.Add<T>(SceneKit.Obj(key, group));
			mission.rank = rank;
			mission.Description = key;
			return mission;
		}
	}
}
