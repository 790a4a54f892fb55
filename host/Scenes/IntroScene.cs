/*
 * Builds the intro scene: a single movie object plays the small or large intro clip on black with
 * hidden controls, and names StartMenuScene as the scene to load next.
 */
using UnityEngine;

namespace Host
{
	public static class IntroScene
	{
		public static void Build()
		{
			PlayMovie movie = SceneKit.Add<PlayMovie>(SceneKit.Obj("Movie"));
			movie.smallMovie = "intro_480";
			movie.largeMovie = "intro_960";
			movie.bgColor = Color.black;
			movie.mode = FullScreenMovieControlMode.Hidden;
			movie.sceneToLoad = "StartMenuScene";
		}
	}
}
