using UnityEngine;

namespace Host
{
	/// <summary>
	/// What the editor does when it lays out a scene: objects in a hierarchy, components with their fields,
	/// EZ GUI controls wired to the method they invoke, and blank placeholders where the art would be.
	/// </summary>
	public static class SceneKit
	{
		public static GameObject Obj(string name, GameObject parent = null)
		{
			return Obj(name, parent, Vector3.zero);
		}

		public static GameObject Obj(string name, GameObject parent, Vector3 localPosition)
		{
			GameObject go = new GameObject(name);
			if (parent != null)
				go.transform.parent = parent.transform;
			go.transform.localPosition = localPosition;
			return go;
		}

		public static T Add<T>(GameObject go) where T : Component
		{
			return go.AddComponent<T>();
		}

		public static T Control<T>(string name, GameObject parent, MonoBehaviour target, string method) where T : AutoSpriteControlBase
		{
			T control = Obj(name, parent).AddComponent<T>();
			control.scriptWithMethodToInvoke = target;
			control.methodToInvoke = method;
			return control;
		}

		public static SpriteText Text(string name, GameObject parent, string text = "")
		{
			SpriteText sprite = Obj(name, parent).AddComponent<SpriteText>();
			sprite.Text = text;
			return sprite;
		}

		public static GameObject Box(string name, GameObject parent, Vector3 localPosition, Vector3 size, bool trigger = false)
		{
			GameObject go = Obj(name, parent, localPosition);
			Vector3 h = size * 0.5f;
			Mesh mesh = new Mesh();
			mesh.vertices = new Vector3[] {
				new Vector3(-h.x, -h.y, -h.z), new Vector3(h.x, -h.y, -h.z), new Vector3(-h.x, h.y, -h.z), new Vector3(h.x, h.y, -h.z),
				new Vector3(-h.x, -h.y, h.z), new Vector3(h.x, -h.y, h.z), new Vector3(-h.x, h.y, h.z), new Vector3(h.x, h.y, h.z) };
			go.AddComponent<MeshFilter>().mesh = mesh;
			go.AddComponent<MeshRenderer>();
			BoxCollider box = go.AddComponent<BoxCollider>();
			box.size = size;
			box.isTrigger = trigger;
			return go;
		}

		public static GameObject Prefab(GameObject go)
		{
			Engine.MarkPrefab(go);
			return go;
		}
	}
}
