using UnityEngine;

namespace Host
{
	/// <summary>
	/// The credits text scrolls up under an orthographic camera and starts again at the bottom.
	/// </summary>
	public static class CreditsScene
	{
		public static void Build()
		{
			GameObject camera = SceneKit.Obj("Camera", null, new Vector3(0, 0, -10));
			Camera cam = SceneKit.Add<Camera>(camera);
			cam.orthographicSize = 400;
			SceneKit.Add<CreditsCamera>(camera).cam = cam;

			GameObject text = SceneKit.Obj("Credits", null, new Vector3(0, -600, 0));
			SceneKit.Add<SpriteText>(text).Text = "CynoRex\nDevelopment\nArt\nMusic\nThanks for playing";
			SceneKit.Add<TextAnimation>(text).cam = cam;
		}
	}
}
