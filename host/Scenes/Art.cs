using UnityEngine;

namespace Host
{
	/// <summary>
	/// Blank placeholders where the scenes would hold art.
	/// </summary>
	public static class Art
	{
		public static Material Blank()
		{
			return new Material(Shader.Find("Diffuse"));
		}

		public static T Rendered<T>(GameObject go) where T : Component
		{
			if (go.GetComponent<MeshRenderer>() == null)
				go.AddComponent<MeshRenderer>();
			return go.AddComponent<T>();
		}
	}
}
