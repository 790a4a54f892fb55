/*
 * Builds the start menu. One Menu object carries the main menu, click effect, options and coin
 * display components, and each button is pointed at one of them. Every clickable object goes into
 * one list, which the Loading object, built inactive, receives as objectsToBeDisabled. The click
 * effect then gets that loading object.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
	public static class StartMenuScene
	{
		public static void Build()
		{
			GameObject menu = SceneKit.Obj("Menu");
			MainMenu main = SceneKit.Add<MainMenu>(menu);
			ButtonClickEffect effect = SceneKit.Add<ButtonClickEffect>(menu);
			Options options = SceneKit.Add<Options>(menu);
			ButtonManager coins = SceneKit.Add<ButtonManager>(menu);
			coins.totalCoins = SceneKit.Text("Coins", menu);

			// Collects the menu's clickable transforms: the four effect buttons through Button,
			// then Exit, Sound and Available.
			List<Transform> buttons = new List<Transform>();
			effect.play = Button(menu, "Play", effect, "PlayClick", buttons);
			effect.equip = Button(menu, "Equip", effect, "EquipClick", buttons);
			effect.missions = Button(menu, "Missions", effect, "MissionsClick", buttons);
			effect.credits = Button(menu, "Credits", effect, "CreditsClick", buttons);
			UIButton exit = SceneKit.Control<UIButton>("Exit", menu, options, "Quit");
			main.ExitButton = exit.transform;
			options.toogleBtn = SceneKit.Control<UIStateToggleBtn>("Sound", menu, options, "EnableSound");
			buttons.Add(exit.transform);
			buttons.Add(options.toogleBtn.transform);

			GameObject available = SceneKit.Obj("Available", menu);
			available.AddComponent<BoxCollider>();
			SceneKit.Add<AvailableItensCount>(available).counter = SceneKit.Text("Count", available);
			buttons.Add(available.transform);

			GameObject portal = SceneKit.Obj("Portal", menu);
			SceneKit.Add<ThumbrButton>(portal).position = Thumbr.Position.TopRight;
			// The only entry ties the portal object to the _ANDROID define, with active set to
			// true.
			ObjectsByDefines.ObjectDefine define = new ObjectsByDefines.ObjectDefine();
			define.defineName = DefineName._ANDROID;
			define.gameObject = portal;
			define.active = true;
			SceneKit.Add<ObjectsByDefines>(menu).objects = new ObjectsByDefines.ObjectDefine[] { define };

			GameObject loading = SceneKit.Obj("Loading");
			LoadingScene load = SceneKit.Add<LoadingScene>(loading);
			load.objectsToBeDisabled = buttons;
			load.buttons = new List<Transform>();
			for (int i = 1; i <= 3; i++)
				load.buttons.Add(SceneKit.Add<UIButton>(SceneKit.Obj("Dot" + i, loading)).transform);
			// Loading and its three Dot buttons start inactive.
			loading.SetActiveRecursively(false);
			effect.loadingScene = load;
		}

		/// <summary>
		/// Creates the named button pointed at method on effect and adds it to buttons. It returns
		/// a ParticleAnimator on a Particles child, which the caller stores on effect.
		/// </summary>
		static ParticleAnimator Button(GameObject menu, string name, ButtonClickEffect effect, string method, List<Transform> buttons)
		{
			UIButton button = SceneKit.Control<UIButton>(name, menu, effect, method);
			buttons.Add(button.transform);
			return SceneKit.Add<ParticleAnimator>(SceneKit.Obj("Particles", button.gameObject));
		}
	}
}
