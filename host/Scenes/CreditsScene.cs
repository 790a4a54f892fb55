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
			cam.orthographic = true;
			cam.orthographicSize = 400;
			CreditsCamera credits = SceneKit.Add<CreditsCamera>(camera);
			credits.cam = cam;
			credits.background = SceneKit.Obj("Background");
			credits.background.AddComponent<MeshRenderer>();

			GameObject text = SceneKit.Obj("Credits", null, new Vector3(0, -600, 0));
			Art.Rendered<SpriteText>(text).Text = "CynoRex\nDevelopment\nArt\nMusic\nThanks for playing";
			TextAnimation scroll = SceneKit.Add<TextAnimation>(text);
			scroll.cam = cam;
			scroll.height = 1300;
			scroll.speed = 0.5f;
		}
	}
}
