/*
 * Builds the game scene and cross-wires it. The tap, special and pause buttons made for the HUD
 * are handed to each popup that references them. The pause button and the tutorial toggle get
 * their target scripts only after PauseControl and TutorialManager exist. Parts that are held by
 * reference but start off (effects, the comet, the transforming camera, the pre-platform, the help
 * popup, the tutorial segment) are deactivated as they are built. Enemy, pickup, platform and
 * trunk prefabs are built inline and assigned to their controllers. The tutorial and
 * random-equipment starts sit on the pre-platform, left of the platform controller.
 */
using UnityEngine;

namespace Host
{
	/// <summary>
	/// The run: HUD, character, cameras, managers, the platform/trunk/enemy/pickup controllers with their prefabs,
	/// and the popups (missions, pause, help, continue, random equipment, tutorial, mission completed).
	/// Components are added in the order their Awake must run: HUD first (it clears its static events),
	/// then the character, then the managers that look the character up.
	/// The GUI objects stand far off the play plane (z = 500) so their colliders never meet the character.
	/// </summary>
	public static class GameScene
	{
		/// <summary>
		/// This is the offset for every GUI root; the mission completed banner sits a further 700
		/// above it, and State prints that height as banner.
		/// </summary>
		static readonly Vector3 Gui = new Vector3(0, 0, 500);

		/// <summary>
		/// Each GUI button here gets a BoxCollider; Program.Control treats a control whose collider
		/// is disabled, or whose object is inactive, as blocked.
		/// </summary>
		static T Button<T>(string name, GameObject parent, MonoBehaviour target, string method) where T : AutoSpriteControlBase
		{
			T control = SceneKit.Control<T>(name, parent, target, method);
			control.gameObject.AddComponent<BoxCollider>();
			return control;
		}

		/// <summary>
		/// Returns the object already inactive, for images that start hidden.
		/// </summary>
		static GameObject Hidden(string name, GameObject parent)
		{
			GameObject go = SceneKit.Obj(name, parent);
			go.active = false;
			return go;
		}

		static AudioSource Sound(GameObject parent, string name)
		{
			return SceneKit.Obj(name, parent).AddComponent<AudioSource>();
		}

		public static void Build()
		{
			// HUD
			GameObject hud = SceneKit.Obj("HUD", null, Gui);
			// The action and special buttons get no target or method, and ControlButton sits
			// beside each one; the same two buttons are passed to the popups and to the tutorial
			// prompts.
			UIButton tap = Button<UIButton>("TapButton", hud, null, null);
			SceneKit.Add<ControlButton>(tap.gameObject);
			UIButton special = Button<UIButton>("SpecialButton", hud, null, null);
			SceneKit.Add<ControlButton>(special.gameObject);
			// The method name is set here, but the target stays null until PauseControl is created
			// further down.
			UIButton pauseButton = Button<UIButton>("PauseButton", hud, null, "Pause");
			GameObject wood = SceneKit.Obj("Wood", hud);
			// Four life slots, Life1 to Life4, each a state toggle with a Life script.
			for (int i = 1; i <= 4; i++)
			{
				GameObject life = SceneKit.Obj("Life" + i, wood);
				SceneKit.Add<UIStateToggleBtn>(life);
				SceneKit.Add<Life>(life);
			}
			SceneKit.Text("Score", hud, "0");
			SceneKit.Text("Distance", hud, "0");
			SceneKit.Add<UIStateToggleBtn>(SceneKit.Obj("Continue", hud));
			SceneKit.Add<HUD>(hud);

			// Character: +x forward, feet at its origin.
			GameObject characterGo = SceneKit.Obj("Character", null, new Vector3(0, 1, 0));
			// The Player-tagged character stands one unit up; the controller center and the
			// running, flying and comet meshes are each raised one more unit.
			characterGo.tag = "Player";
			CharacterController controller = SceneKit.Add<CharacterController>(characterGo);
			controller.center = new Vector3(0, 1, 0);
			TrailRenderer trail = SceneKit.Add<TrailRenderer>(characterGo);
			trail.time = 0.5f;
			// The running mesh holds the skin and the run and hit clips, and the flying mesh holds
			// the death clip; the comet starts inactive.
			Character.Meshs meshs = new Character.Meshs();
			meshs.running = SceneKit.Obj("RunningMesh", characterGo, new Vector3(0, 1, 0));
			SkinnedMeshRenderer skin = SceneKit.Add<SkinnedMeshRenderer>(meshs.running);
			GameData.Clips(meshs.running, "run", "hit");
			meshs.flying = SceneKit.Obj("FlyingMesh", characterGo, new Vector3(0, 1, 0));
			GameData.Clips(meshs.flying, "death");
			meshs.ragdoll = SceneKit.Obj("Ragdoll", characterGo);
			meshs.comet = SceneKit.Obj("Comet", characterGo, new Vector3(0, 1, 0));
			SceneKit.Add<Comet>(meshs.comet).cometHead = SceneKit.Obj("Head", meshs.comet).transform;
			meshs.comet.active = false;
			// Character is added only after its mesh objects exist, and its fields are set right
			// after AddComponent.
			Character character = SceneKit.Add<Character>(characterGo);
			character.runningSkin = skin;
			character.meshs = meshs;
			character.trail = trail;
			character.initialMode = Character.Mode.Running;
			SceneKit.Add<Running>(characterGo);
			SceneKit.Add<Flying>(characterGo);
			SceneKit.Add<Transforming>(characterGo);
			SceneKit.Add<EdgeJump>(characterGo);

			GameObject touchGo = SceneKit.Obj("NaturesTouch", characterGo);
			// The weapon sits 1.5 ahead and 1 up, so its 3-wide trigger reaches from the
			// character's x to 3 ahead; it starts inactive.
			GameObject touchEffect = SceneKit.Obj("Weapon", touchGo, new Vector3(1.5f, 1, 0));
			GameData.Trigger(touchEffect, Vector3.zero, new Vector3(3, 2, 2));
			SceneKit.Add<WeaponHit>(touchEffect);
			touchEffect.active = false;
			NaturesTouch naturesTouch = SceneKit.Add<NaturesTouch>(touchGo);
			naturesTouch.effect = touchEffect;

			GameObject dashEffect = SceneKit.Obj("NaturesDashEffect", characterGo, new Vector3(1.5f, 1, 0));
			GameData.Trigger(dashEffect, Vector3.zero, new Vector3(3, 2, 2));
			SceneKit.Add<WeaponHit>(dashEffect);
			SceneKit.Add<NaturesDashEffect>(dashEffect);
			dashEffect.active = false;
			NaturesDash dash = SceneKit.Add<NaturesDash>(SceneKit.Obj("NaturesDash", characterGo));
			dash.speed = 40;
			dash.interval = 2;
			// There are five dash distances, from 10 to 22 in steps of 3.
			dash.distances = new float[] { 10, 13, 16, 19, 22 };
			dash.effect = dashEffect;

			GameObject maskGo = SceneKit.Obj("TribalMask", characterGo);
			TribalMask mask = SceneKit.Add<TribalMask>(maskGo);
			mask.probabilities = new int[] { 1, 2, 3, 4, 5 };
			maskGo.active = false;

			GameObject boostGo = SceneKit.Obj("StartingBoost", characterGo);
			StartingBoost boost = SceneKit.Add<StartingBoost>(boostGo);
			boost.minimumSpeed = 30;
			// There are three boost distances, and below there are three HUD starting boost items
			// with levels 1 to 3.
			boost.distances = new float[] { 100, 200, 300 };
			boostGo.active = false;

			GameObject essenceGo = SceneKit.Rendered("NaturesEssence", characterGo, new Vector3(0, 1, 0));
			NaturesEssence essence = SceneKit.Add<NaturesEssence>(essenceGo);
			essence.increasedSpeed = 4;
			essence.time = 8;
			essence.increaseTrailTime = 0.5f;
			essence.slowLerpSpeed = 1;
			essence.fastLerpSpeed = 4;
			// Two PingPongColor components share one object: the first runs from green to yellow
			// and the second from white to green.
			for (int i = 0; i < 2; i++)
			{
				PingPongColor color = SceneKit.Add<PingPongColor>(essenceGo);
				color.colorA = i == 0 ? Color.green : Color.white;
				color.colorB = i == 0 ? Color.yellow : Color.green;
			}
			essenceGo.active = false;

			// Cameras: the running, flying and transforming behaviours move the one main camera.
			GameObject cameraGo = SceneKit.Obj("Main Camera");
			// This is the only object tagged MainCamera, and the running, flying and transforming
			// camera scripts all sit on it.
			cameraGo.tag = "MainCamera";
			SceneKit.Add<Camera>(cameraGo);
			SceneKit.Add<CameraRunning>(cameraGo);
			// The backgrounds hang 60 units in front of the camera as its children, with the
			// running and flying sets as separate objects.
			GameObject backgrounds = SceneKit.Obj("Backgrounds", cameraGo, new Vector3(0, 0, 60));
			BackgroundControl backgroundControl = SceneKit.Add<BackgroundControl>(backgrounds);
			backgroundControl.runningBackgrounds = SceneKit.Obj("RunningBackgrounds", backgrounds);
			backgroundControl.flyingBackgrounds = SceneKit.Obj("FlyingBackgrounds", backgrounds);
			CameraFlying cameraFlying = SceneKit.Add<CameraFlying>(cameraGo);
			cameraFlying.backgroundAcceleration = 0.0001f;
			cameraFlying.frontBackground = SceneKit.Add<Background>(SceneKit.Rendered("Front", backgroundControl.flyingBackgrounds));
			cameraFlying.frontBackground.firstPlaneMovementSpeed = 0.002f;
			cameraFlying.backBackground = SceneKit.Add<Background>(SceneKit.Rendered("Back", backgroundControl.flyingBackgrounds, new Vector3(0, 0, 10)));
			cameraFlying.backBackground.firstPlaneMovementSpeed = 0.001f;
			CameraTransforming transforming = SceneKit.Add<CameraTransforming>(cameraGo);
			transforming.backTransforming = SceneKit.Rendered("BackTransforming", cameraGo, new Vector3(0, 0, 30));
			transforming.backTransforming.active = false;
			transforming.maskTransforming = SceneKit.Rendered("MaskTransforming", cameraGo, new Vector3(0, 0, 1));
			// The mask tint starts at alpha 0.
			transforming.maskTransforming.renderer.sharedMaterial.SetColor("_TintColor", new Color(1, 1, 1, 0));
			transforming.maskTransforming.active = false;
			GameObject transformingCamera = SceneKit.Obj("TransformingCamera", cameraGo);
			transforming.cameraTransforming = SceneKit.Add<Camera>(transformingCamera);
			// The second camera starts inactive and is reachable only through CameraTransforming.
			transformingCamera.active = false;
			transforming.backTextOffset = new Vector2(0.5f, 0);
			transforming.toFlyingDirection = Vector3.up;
			transforming.toRunningDirection = Vector3.down;
			transforming.cameraSpeed = 3;
			transforming.timeToFixOnScreen = 0.6f;
			transforming.maskAlphaSpeed = 6;
			transforming.finalTime = 0.4f;
			// The revive effect starts inactive with timeScaleInit 0.3 and timeScaleIncrease 0.7.
			GameObject reviveGo = SceneKit.Obj("ReviveEffect", cameraGo);
			ReviveEffect revive = SceneKit.Add<ReviveEffect>(reviveGo);
			revive.timeScaleInit = 0.3f;
			revive.timeScaleIncrease = 0.7f;
			reviveGo.active = false;
			GameObject visualHit = SceneKit.Obj("VisualHit", cameraGo);
			visualHit.active = false;

			// Managers
			GameObject managers = SceneKit.Obj("GameManager");
			// All managers share one object. GameData.Levels sets easy, medium and hard levels at
			// distances 500, 1500 and 5000, with difficulty ranges 0 to 0.4, 0.4 to 0.7 and 0.7 to
			// 1; only easy has speedIncrease 0.
			GameManager game = SceneKit.Add<GameManager>(managers);
			GameData.Levels(game);
			SceneKit.Add<LevelManager>(managers);
			SceneKit.Add<LifeManager>(managers);
			SceneKit.Add<DistanceManager>(managers);
			SceneKit.Add<ScoreManager>(managers);
			SceneKit.Add<PickUpManager>(managers);
			SceneKit.Add<EnemyManager>(managers);
			SceneKit.Add<SpecialSkillsManager>(managers);
			// The avatar manager gets the effects that were built inactive above.
			AvatarChangesManager avatar = SceneKit.Add<AvatarChangesManager>(managers);
			avatar.reviveEffect = revive;
			avatar.visualHit = visualHit;
			avatar.naturesEssence = essence;
			avatar.tribalMask = mask;
			avatar.startingBoost = boost;
			// MissionManager and LifeCycleManager are kept for wiring further down: the mission
			// dialog and the pause control.
			MissionManager missionManager = SceneKit.Add<MissionManager>(managers);
			LifeCycleManager lifeCycle = SceneKit.Add<LifeCycleManager>(managers);

			GameObject audio = SceneKit.Obj("Audio");
			AudioControl audioControl = SceneKit.Add<AudioControl>(audio);
			// Each sound is its own child AudioSource.
			audioControl.crystalAudio = Sound(audio, "Crystal");
			audioControl.powerUpAudio = Sound(audio, "PowerUp");
			audioControl.missionFeedbackAudio = Sound(audio, "MissionFeedback");
			audioControl.characterDeathAudio = Sound(audio, "CharacterDeath");
			audioControl.landingAudio = Sound(audio, "Landing");
			audioControl.jumpAudio = Sound(audio, "Jump");
			audioControl.flyAudio = Sound(audio, "Fly");
			audioControl.neutralizeEnemyAudio = Sound(audio, "NeutralizeEnemy");
			audioControl.specialAttack = Sound(audio, "SpecialAttack");

			// The level: enemies and pickups before the platforms, whose pieces spawn them.
			EnemyController enemies = SceneKit.Add<EnemyController>(SceneKit.Obj("Enemies"));
			// Prefab returns the GameObject, so the Enemy is fetched back from it; the lumberjack
			// and the tree climber differ only in name and the treeClimber flag.
			enemies.floorEnemy = SceneKit.Prefab(GameData.Enemy("Lumberjack", null, Vector3.zero, false).gameObject).GetComponent<Enemy>();
			enemies.treeEnemy = SceneKit.Prefab(GameData.Enemy("Treeclimber", null, Vector3.zero, true).gameObject).GetComponent<Enemy>();
			PickupController pickups = SceneKit.Add<PickupController>(SceneKit.Obj("Pickups"));
			// Energy scores 10 and an energy bonus scores 50.
			pickups.energyPrefab = GameData.PickupPrefab<Energy>("Energy");
			pickups.energyPrefab.score = 10;
			pickups.energyBonusPrefab = GameData.PickupPrefab<EnergyBonus>("EnergyBonus");
			pickups.energyBonusPrefab.score = 50;
			pickups.blessedStonePrefab = GameData.PickupPrefab<BlessedStone>("BlessedStone");
			pickups.powerUpPrefab = GameData.PickupPrefab<PowerUp>("PowerUp");

			// Centered at x -85 and 160 wide, the pre-platform spans -165 to -5 with its top at y
			// 0, which meets the platform controller placed at x -5; it starts inactive.
			GameObject prePlatform = GameData.Shape("PrePlatform", null, new Vector3(-85, -1, 0), new Vector3(160, 2, 6), true);
			prePlatform.active = false;
			PlatformController platforms = SceneKit.Add<PlatformController>(SceneKit.Obj("Platforms", null, new Vector3(-5, 0, 0)));
			// A long first piece keeps the opening free of gaps; every later gap (3 or more) is one to jump.
			Platform[] pieces = GameData.Platforms();
			// The prefabs are the 168-wide Start piece followed by pieces 24, 36 and 48 wide.
			platforms.prefabs = new Platform[] { GameData.Piece("Start", 168), pieces[0], pieces[1], pieces[2] };
			platforms.prePlatform = prePlatform;
			// Two trunk prefabs, whose spot lists GameData.Trunks registers as it builds them.
			SceneKit.Add<TrunkController>(SceneKit.Obj("Trunks")).prefabs = GameData.Trunks();

			// Random equipment start: on the pre-platform, a pickup ahead of the character.
			GameObject randomInitGo = SceneKit.Obj("RandomEquipInit");
			// The character start for this mode is x -45, and the RandomEquip pickup at -25 lies
			// 20 ahead of it and starts inactive.
			RandomEquipInit randomInit = SceneKit.Add<RandomEquipInit>(randomInitGo);
			randomInit.initCharPosition = SceneKit.Obj("InitCharPosition", randomInitGo, new Vector3(-45, 1, 0)).transform;
			randomInit.objectsParent = SceneKit.Obj("Objects", randomInitGo).transform;
			GameData.Pickup<RandomEquip>("RandomEquip", randomInit.objectsParent.gameObject, new Vector3(-25, 1.5f, 0)).gameObject.active = false;

			// Popups
			GameObject missionsGo = SceneKit.Obj("CurrentMissions", null, Gui);
			// Three slots are named Mission 1 to Mission 3; Program.Run keeps spaces in its
			// argument, so paths through these names still work. The checkbox mark in each slot
			// starts hidden.
			for (int i = 1; i <= 3; i++)
			{
				GameObject slot = SceneKit.Obj("Mission " + i, missionsGo);
				SceneKit.Add<LanguageFontAdjust>(SceneKit.Text("Name", slot).gameObject);
				SceneKit.Add<LanguageFontAdjust>(SceneKit.Text("Description", slot).gameObject);
				SceneKit.Checkbox(slot);
			}
			CurrentMissions currentMissions = SceneKit.Add<CurrentMissions>(missionsGo);
			currentMissions.specialButton = special;
			currentMissions.actionButton = tap;
			currentMissions.pauseButton = pauseButton;
			Button<UIButton>("Play", missionsGo, currentMissions, "Play");
			// The toggle's target stays null until TutorialManager exists.
			UIStateToggleBtn tutorialToggle = Button<UIStateToggleBtn>("TutorialToggle", missionsGo, null, "ChangeButtonState");

			GameObject pauseGo = SceneKit.Obj("PausePopup", null, Gui);
			PauseControl pause = SceneKit.Add<PauseControl>(pauseGo);
			pause.specialButton = special;
			pause.actionButton = tap;
			pause.pauseButton = pauseButton;
			// This completes the HUD pause button, which now invokes Pause on PauseControl.
			pauseButton.scriptWithMethodToInvoke = pause;
			lifeCycle.pauseControl = pause;
			Button<UIButton>("Resume", pauseGo, pause, "Unpause");
			Button<UIButton>("Retry", pauseGo, pause, "Retry");
			Button<UIButton>("Quit", pauseGo, pause, "Quit");
			// Options lives on the toggle itself, so the toggle's target can only be set after
			// Options is added.
			UIStateToggleBtn soundToggle = Button<UIStateToggleBtn>("Sound", pauseGo, null, "EnableSound");
			Options options = SceneKit.Add<Options>(soundToggle.gameObject);
			options.toogleBtn = soundToggle;
			soundToggle.scriptWithMethodToInvoke = options;
			pause.enableSoundButton = options;
			pause.missionsTransform = missionsGo.transform;

			GameObject helpGo = SceneKit.Obj("HelpPopup", null, Gui);
			SceneKit.Label("Text", SceneKit.Obj("terrainHelp", helpGo), "HelpTerrain");
			SceneKit.Label("Text", SceneKit.Obj("flyHelp", helpGo), "HelpFly");
			GameObject pcInstructions = SceneKit.Obj("PCInstructions", helpGo);
			HelpPopupControl help = SceneKit.Add<HelpPopupControl>(helpGo);
			help.pausePopup = pause;
			help.specialButton = special;
			help.actionButton = tap;
			help.pauseButton = pauseButton;
			help.pcInstructions = pcInstructions.transform;
			Button<UIButton>("Play", helpGo, help, "Play");
			Button<UIButton>("Back", helpGo, help, "Back");
			// This Help button sits on the pause popup but invokes the help popup.
			Button<UIButton>("Help", pauseGo, help, "ShowHelpFromPause");
			pause.helpTransform = helpGo.transform;
			// The help popup is deactivated after wiring, so Program reports its buttons as
			// blocked while it stays inactive.
			helpGo.SetActiveRecursively(false);

			GameObject continueGo = SceneKit.Obj("ContinuePopup", null, Gui);
			ContinuePopupControl continuePopup = SceneKit.Add<ContinuePopupControl>(continueGo);
			continuePopup.specialButton = special;
			continuePopup.actionButton = tap;
			continuePopup.pauseButton = pauseButton;
			Button<UIButton>("Yes", continueGo, continuePopup, "Yes");
			Button<UIButton>("No", continueGo, continuePopup, "No");

			GameObject consumablesGo = SceneKit.Obj("ConsumableItems", null, Gui);
			HUDConsumableItensControl consumables = SceneKit.Add<HUDConsumableItensControl>(consumablesGo);
			// The hide and show positions are 1.2 and 0.85, with move speed 5.
			consumables.hidePosition = 1.2f;
			consumables.showPosition = 0.85f;
			consumables.moveSpeed = 5;
			HUDExtraLifeItem extraLife = Consumable<HUDExtraLifeItem>("ExtraLife", consumablesGo);
			extraLife.newLife = 4;
			consumables.extraLife = extraLife;
			HUDStartingBoostItem[] boosts = new HUDStartingBoostItem[3];
			for (int i = 0; i < 3; i++)
			{
				// The three boost items get startingBoostLevel 1, 2 and 3 in order.
				boosts[i] = Consumable<HUDStartingBoostItem>("StartingBoost" + (i + 1), consumablesGo);
				boosts[i].startingBoostLevel = i + 1;
			}
			consumables.startingBoost1 = boosts[0];
			consumables.startingBoost2 = boosts[1];
			consumables.startingBoost3 = boosts[2];

			GameObject infoGo = SceneKit.Obj("RandomEquipInfo", null, Gui);
			RandomEquipInfo info = SceneKit.Add<RandomEquipInfo>(infoGo);
			// The background and the three equipment images start inactive.
			info.background = Hidden("Background", infoGo);
			info.amulet = Hidden("Amulet", infoGo);
			info.glove = Hidden("Glove", infoGo);
			info.mask = Hidden("Mask", infoGo);
			info.texts = SceneKit.Obj("Texts", infoGo);
			info.titleText = SceneKit.Label("Title", info.texts, "Got Item0");
			info.descriptionText = SceneKit.Label("Description", info.texts, "Got Item1");
			// The title and description start on the keys Got Item0 and Got Item1 and are hidden
			// together with their parent.
			info.texts.SetActiveRecursively(false);

			// The banner sits 700 above the other GUI roots.
			GameObject completedGo = SceneKit.Obj("MissionCompleted", null, Gui + new Vector3(0, 700, 0));
			SceneKit.Add<MissionCompleted>(completedGo);
			GameObject completedMission = SceneKit.Obj("Mission", completedGo);
			SceneKit.Text("Name", completedMission);
			SceneKit.Checkbox(completedMission);
			missionManager.MissionDialog = completedGo.transform;

			// Tutorial: the prompt panel, its highlight, and the segment on the pre-platform.
			GameObject tutorialInfoGo = SceneKit.Obj("TutorialInfo", null, Gui);
			TutorialInfo tutorialInfo = SceneKit.Add<TutorialInfo>(tutorialInfoGo);
			// The prompt label starts on the TutorialJump key.
			tutorialInfo.infoText = SceneKit.Label("Text", tutorialInfoGo, "TutorialJump");
			GameObject highlightGo = SceneKit.Obj("Highlight", tutorialInfoGo);
			highlightGo.AddComponent<BoxCollider>();
			tutorialInfo.highlight = SceneKit.Add<TutorialHighlight>(highlightGo);
			GameObject tutorialGo = SceneKit.Obj("TutorialManager");
			TutorialManager tutorial = SceneKit.Add<TutorialManager>(tutorialGo);
			// The tutorial start at x -155 lies 10 in from the pre-platform's left end at -165 and
			// before the jump prompt at -140.
			tutorial.initTutorialPosition = SceneKit.Obj("InitTutorialPosition", tutorialGo, new Vector3(-155, 1, 0)).transform;
			tutorial.objectsParent = SceneKit.Obj("Objects", tutorialGo).transform;
			tutorial.button = tutorialToggle;
			tutorialToggle.scriptWithMethodToInvoke = tutorial;
			// The action button's transform is the highlight for the jump, double jump and flaps
			// prompts, and the special button's transform is the highlight for the attack prompt;
			// TutorialSegment deactivates every object it places.
			GameData.TutorialSegment(tutorial.objectsParent.gameObject, tap.transform, special.transform);
		}

		/// <summary>
		/// Each HUD consumable gets a state toggle that invokes ConsumeItem on that same item, plus
		/// a Count text that starts at 0.
		/// </summary>
		static T Consumable<T>(string name, GameObject parent) where T : HUDConsumableItem
		{
			GameObject go = SceneKit.Obj(name, parent);
			T item = SceneKit.Add<T>(go);
			Button<UIStateToggleBtn>("Button", go, item, "ConsumeItem");
			SceneKit.Text("Count", go, "0");
			return item;
		}
	}
}
