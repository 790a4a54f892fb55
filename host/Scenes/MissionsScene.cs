/*
 * Builds the missions screen. The MissionsManager gets a scroll list, which is left disabled here,
 * and a row template with name, description and checkbox that becomes its prefab.
 */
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
			SceneKit.Text("Name", row);
			SceneKit.Label("Description", row, null);
			SceneKit.Checkbox(row);
			manager.prefab = SceneKit.Prefab(row).transform;
		}
	}
}
