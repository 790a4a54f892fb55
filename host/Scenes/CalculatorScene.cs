using System.Collections.Generic;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// The tool scene: the platform and trunk calculators fill begin/end of each piece from its meshes.
	/// </summary>
	public static class CalculatorScene
	{
		public static void Build()
		{
			Platform[] platforms = GameData.Platforms();
			foreach (Platform p in platforms)
			{
				p.begin = p.end = Vector3.zero;
				p.prefabs = platforms;
			}
			SceneKit.Add<PlatformCalculator>(SceneKit.Obj("PlatformCalculator")).allPlatforms = new List<Platform>(platforms);

			Trunk[] trunks = GameData.Trunks();
			foreach (Trunk t in trunks)
			{
				t.begin = t.end = Vector3.zero;
				t.prefabs = trunks;
			}
			TrunkController controller = SceneKit.Add<TrunkController>(SceneKit.Prefab(SceneKit.Obj("TrunkController")));
			controller.prefabs = trunks;
			SceneKit.Add<TrunkCalculator>(SceneKit.Obj("TrunkCalculator")).trunkController = controller;
		}
	}
}
