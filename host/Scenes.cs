/*
 * Registers each scene builder with the engine under the name that Engine.LoadScene receives, so
 * "load FirstScene" runs FirstScene.Build; Program.Main calls RegisterAll before its first load.
 */
using UnityEngine;

namespace Host
{
	public static class Scenes
	{
		public static void RegisterAll()
		{
			Engine.RegisterScene("FirstScene", FirstScene.Build);
			Engine.RegisterScene("IntroScene", IntroScene.Build);
			Engine.RegisterScene("StartMenuScene", StartMenuScene.Build);
			Engine.RegisterScene("GameScene", GameScene.Build);
			Engine.RegisterScene("ResultsScene", ResultsScene.Build);
			Engine.RegisterScene("EquipScene", EquipScene.Build);
			Engine.RegisterScene("MissionsScene", MissionsScene.Build);
			Engine.RegisterScene("CreditsScene", CreditsScene.Build);
			Engine.RegisterScene("GetCoinsScene", GetCoinsScene.Build);
			Engine.RegisterScene("CalculatorScene", CalculatorScene.Build);
			// The backend test scene registers under BackendTestScene.Name, which is TestScene
			// rather than its class name.
			Engine.RegisterScene(BackendTestScene.Name, BackendTestScene.Build);
		}
	}
}
