/*
 * Builds the results screen. The ResultsManager gets its score, distance and best-run texts, and
 * the Retry, Menu and Store buttons are pointed at its Retry, Menu and OpenStore methods.
 */
using UnityEngine;

namespace Host
{
	public static class ResultsScene
	{
		public static void Build()
		{
			GameObject ui = SceneKit.Obj("Results");
			ResultsManager results = SceneKit.Add<ResultsManager>(ui);
			results.score = SceneKit.Text("Score", ui);
			results.distance = SceneKit.Text("Distance", ui);
			results.bestRun = SceneKit.Text("BestRun", ui);
			SceneKit.Control<UIButton>("Retry", ui, results, "Retry");
			SceneKit.Control<UIButton>("Menu", ui, results, "Menu");
			SceneKit.Control<UIButton>("Store", ui, results, "OpenStore");
		}
	}
}
