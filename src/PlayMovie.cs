/*
 * Plays an intro movie from StreamingAssets, then loads sceneToLoad. When the screen is wider than
 * 480 pixels, it uses the large file at 960x640; otherwise it uses the small one at 480x320. On
 * iPhone the scene load waits for AVPlayerManager's movieWillPlay event. On other platforms the
 * scene loads immediately after playback is started.
 */
using UnityEngine;

public class PlayMovie : MonoBehaviour {

	public string smallMovie;
	public string largeMovie;
	
	public Color bgColor;
	public FullScreenMovieControlMode mode;

	public string sceneToLoad;

	void Start () {
		Debug.Log("UNITY: Playing movie");
		bool useLargeMovie = Screen.currentResolution.width > 480;
		string movie  = (useLargeMovie) ? largeMovie : smallMovie;
		Vector2 resMovie = (useLargeMovie) ? new Vector2(960, 640) : new Vector2(480, 320);
	    string path = "file://" + Application.streamingAssetsPath + "/" + movie + ".mp4"; 

		AVPlayer.PlayMovie(path, resMovie.x, resMovie.y);
		
		if(Application.platform == RuntimePlatform.IPhonePlayer){
			AVPlayerManager.movieWillPlay += LoadScene;
		}else{
			LoadScene();
		}
	}
	
	void LoadScene() {
		// An empty sceneToLoad skips loading, so the current scene stays.
		if(!sceneToLoad.Equals(string.Empty))
			Application.LoadLevel(sceneToLoad);
	}
}
