using UnityEngine;

namespace Host
{
	public static class MissionsScene
	{
		public static void Build()
		{
			GameObject ui = SceneKit.Obj("Missions");
			MissionsManager manager = SceneKit.Add<MissionsManager>(ui);
			manager.scrollList = SceneKit.Add<UIScrollList>(SceneKit.Obj("List", ui));
			manager.scrollList.enabled = false;

			GameObject row = SceneKit.Obj("Mission");
			SceneKit.Add<UIListItem>(row);
			Art.Rendered<SpriteText>(SceneKit.Obj("Name", row));
			GameObject description = SceneKit.Obj("Description", row);
			Art.Rendered<SpriteText>(description);
			SceneKit.Add<LanguageText>(description);
			GameObject checkbox = SceneKit.Obj("Checkbox", row);
			Art.Rendered<Checkbox>(checkbox);
			SceneKit.Obj("Check", checkbox).AddComponent<MeshRenderer>().enabled = false;
			manager.prefab = SceneKit.Prefab(row).transform;
		}
	}
}
