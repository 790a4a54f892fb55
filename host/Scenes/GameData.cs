using System.Collections.Generic;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// The game's data as the editor held it: difficulty levels, platform pieces, trunks, enemies and pickups
	/// (prefabs, with their spot lists registered as the Resources Platform and Trunk load).
	/// x runs forward, y up, the play plane is z = 0.
	/// </summary>
	public static class GameData
	{
		static Level Level(float distance, float speedIncrease, GameManager.Difficulty difficulty, float min, float max)
		{
			Level level = new Level();
			level.distance = distance;
			level.speedIncrease = speedIncrease;
			level.difficulty = difficulty;
			level.howDifficult = new Range(min, max);
			return level;
		}

		public static void Levels(GameManager game)
		{
			game.easy = Level(500, 0, GameManager.Difficulty.Easy, 0, 0.4f);
			game.medium = Level(1500, 1, GameManager.Difficulty.Medium, 0.4f, 0.7f);
			game.hard = Level(5000, 1, GameManager.Difficulty.Hard, 0.7f, 1);
		}

		// A blank art placeholder: a box mesh and its renderer, optionally solid through a MeshCollider.
		public static GameObject Shape(string name, GameObject parent, Vector3 position, Vector3 size, bool solid)
		{
			GameObject go = SceneKit.Rendered(name, parent, position);
			Vector3 h = size * 0.5f;
			Mesh mesh = new Mesh();
			mesh.vertices = new Vector3[] {
				new Vector3(-h.x, -h.y, -h.z), new Vector3(h.x, -h.y, -h.z), new Vector3(-h.x, h.y, -h.z), new Vector3(h.x, h.y, -h.z),
				new Vector3(-h.x, -h.y, h.z), new Vector3(h.x, -h.y, h.z), new Vector3(-h.x, h.y, h.z), new Vector3(h.x, h.y, h.z) };
			go.AddComponent<MeshFilter>().sharedMesh = mesh;
			if (solid)
				go.AddComponent<MeshCollider>().sharedMesh = mesh;
			return go;
		}

		public static BoxCollider Trigger(GameObject go, Vector3 center, Vector3 size)
		{
			BoxCollider box = go.AddComponent<BoxCollider>();
			box.center = center;
			box.size = size;
			box.isTrigger = true;
			return box;
		}

		public static Platform[] Platforms()
		{
			return new Platform[] { Piece("Platform1", 24), Piece("Platform2", 36), Piece("Platform3", 48) };
		}

		// A flat prefab piece: begin at its origin, end at (width, 0), top on y = 0; spots (registered under its name): energy every 3, hard pickups at thirds, an enemy every 24.
		public static Platform Piece(string name, float width)
		{
			PlatformSpotsHolder spots = ScriptableObject.CreateInstance<PlatformSpotsHolder>();
			for (float x = 8; x <= width - 3; x += 3)
				spots.normalSpots.Add(new Spot(new Vector3(x, 1.5f, 0)));
			for (float x = width / 3; x < width; x += width / 3)
				spots.hardSpots.Add(new Spot(new Vector3(x, 4.5f, 0)));
			for (float x = 16; x < width; x += 24)
				spots.enemiesSpots.Add(new Spot(new Vector3(x, 0, 0)));
			Engine.RegisterResource("PlatformSpotsHolders/" + name, spots);

			GameObject go = SceneKit.Obj(name);
			Shape("platform_notrans", go, new Vector3(width / 2, -1, 0), new Vector3(width, 2, 6), true);
			Platform platform = go.AddComponent<Platform>();
			platform.prefabs = new Platform[0];
			platform.begin = Vector3.zero;
			platform.end = new Vector3(width, 0, 0);
			SceneKit.Prefab(go);
			return platform;
		}

		// Trunks stand with their bottom (begin) on the platforms' lower limit; enemies climb them, energy floats beside.
		public static Trunk[] Trunks()
		{
			Trunk[] trunks = new Trunk[2];
			for (int i = 0; i < trunks.Length; i++)
			{
				string name = "Trunk" + (i + 1);
				TrunkSpotsHolder spots = ScriptableObject.CreateInstance<TrunkSpotsHolder>();
				spots.enemiesSpots = new List<Spot>();
				spots.normalSpots = new List<Spot>();
				spots.enemiesSpots.Add(new Spot(new Vector3(0, i == 0 ? -3 : 3, 0)));
				for (float y = -6; y <= 8; y += 3.5f)
					spots.normalSpots.Add(new Spot(new Vector3(i == 0 ? -4 : 4, y, 0)));
				Engine.RegisterResource("TrunkSpotsHolders/" + name, spots);

				GameObject go = SceneKit.Obj(name);
				Shape("trunk_no_trans", go, new Vector3(0, 5, 0), new Vector3(1.5f, 30, 1.5f), false);
				Trunk trunk = go.AddComponent<Trunk>();
				trunk.prefabs = new Trunk[0];
				trunk.begin = new Vector3(0, -10, 0);
				trunk.end = new Vector3(0, 20, 0);
				trunks[i] = trunk;
				SceneKit.Prefab(go);
			}
			return trunks;
		}

		public static Enemy Enemy(string name, GameObject parent, Vector3 position, bool treeClimber)
		{
			GameObject go = SceneKit.Obj(name, parent, position);
			Trigger(go, new Vector3(0, 1.5f, 0), new Vector3(1.5f, 3, 1.5f));
			go.AddComponent<Rigidbody>();
			Clips(go, "cut", "idle1", "idle2", "idle3", "death", "dangle");
			GameObject hit = SceneKit.Obj("Hit", go);
			Trigger(hit, new Vector3(0, 1.25f, 0), new Vector3(1.2f, 2.5f, 2));
			hit.AddComponent<CharacterHit>();
			Enemy enemy = go.AddComponent<Enemy>();
			enemy.treeClimber = treeClimber;
			return enemy;
		}

		public static Animation Clips(GameObject go, params string[] names)
		{
			Animation animation = go.AddComponent<Animation>();
			foreach (string name in names)
				animation.AddClip(new AnimationClip(), name);
			return animation;
		}

		public static T Pickup<T>(string name, GameObject parent, Vector3 position) where T : Pickup
		{
			GameObject go = SceneKit.Obj(name, parent, position);
			Trigger(go, Vector3.zero, Vector3.one);
			return go.AddComponent<T>();
		}

		public static T PickupPrefab<T>(string name) where T : Pickup
		{
			T pickup = Pickup<T>(name, null, Vector3.zero);
			SceneKit.Prefab(pickup.gameObject);
			return pickup;
		}

		static T Tutorial<T>(string name, GameObject parent, float x, string textKey, Transform highlight, float bottom = -2) where T : TutorialTrigger
		{
			GameObject go = SceneKit.Obj(name, parent, new Vector3(x, (bottom + 6) / 2, 0));
			Trigger(go, Vector3.zero, new Vector3(1, 6 - bottom, 4));
			T trigger = go.AddComponent<T>();
			trigger.textKey = textKey;
			trigger.destroy = true;
			trigger.highlightPosition = highlight;
			return trigger;
		}

		/// <summary>
		/// The tutorial segment on the pre-platform (x from -165 to -5): a jump prompt, free jumping (a double-jump prompt up in the air), an attack
		/// prompt before a lumberjack, then a flaps prompt before a blessed stone; the flight ends the tutorial.
		/// </summary>
		public static void TutorialSegment(GameObject parent, Transform tap, Transform attack)
		{
			Tutorial<JumpTutorialTrigger>("JumpTrigger", parent, -140, "TutorialJump", tap);
			TutorialEventChanger free = SceneKit.Obj("FreeJump", parent, new Vector3(-130, 2, 0)).AddComponent<TutorialEventChanger>();
			Trigger(free.gameObject, Vector3.zero, new Vector3(1, 8, 4));
			free.onMoveBlocked = false;
			Tutorial<JumpTutorialTrigger>("DoubleJumpTrigger", parent, -120, "TutorialDoubleJump", tap, 3.5f);
			Tutorial<AttackTutorialTrigger>("AttackTrigger", parent, -105, "TutorialAttack", attack);
			Enemy("Lumberjack", parent, new Vector3(-97, 0, 0), false);
			TutorialEventChanger all = SceneKit.Obj("FreeAll", parent, new Vector3(-85, 2, 0)).AddComponent<TutorialEventChanger>();
			Trigger(all.gameObject, Vector3.zero, new Vector3(1, 8, 4));
			all.onMoveBlocked = false;
			all.onAttackBlocked = false;
			Tutorial<FlapsTutorialTrigger>("FlapsTrigger", parent, -70, "TutorialFlaps", tap);
			Pickup<BlessedStone>("BlessedStone", parent, new Vector3(-60, 1.5f, 0));
			foreach (Transform child in parent.transform)
				child.gameObject.active = false;
		}
	}
}
