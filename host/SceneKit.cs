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

		public static LanguageText Label(string name, GameObject parent, string key)
		{
			LanguageText text = Text(name, parent).gameObject.AddComponent<LanguageText>();
			text.textKey = key;
			return text;
		}

		// A checkbox whose "Check" mark is hidden; the renderers carry the mission or item icon and the mark.
		public static GameObject Checkbox(GameObject parent)
		{
			GameObject box = Rendered("Checkbox", parent);
			box.AddComponent<Checkbox>();
			Rendered("Check", box).renderer.enabled = false;
			return box;
		}

		public static GameObject Rendered(string name, GameObject parent, Vector3 localPosition = default(Vector3))
		{
			GameObject go = Obj(name, parent, localPosition);
			go.AddComponent<MeshRenderer>();
			return go;
		}

		public static Material Blank()
		{
			return new Material(Shader.Find("Diffuse"));
		}

		public static GameObject Prefab(GameObject go)
		{
			Engine.MarkPrefab(go);
			return go;
		}
	}
}
