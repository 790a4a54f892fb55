// Stand-in for the movie player plug-in (AVPlayer, AVPlayerManager): no movie plays; it starts on the next frame and ends on the one after.
using System;
using UnityEngine;

public static class AVPlayer
{
	public static void PlayMovie(string path, float width, float height)
	{
		Console.WriteLine("[movie] play " + path + " (" + width + "x" + height + ")");
		AVPlayerManager.playingMovie = true;
		GameObject go = new GameObject("AVPlayerManager");
		UnityEngine.Object.DontDestroyOnLoad(go);
		go.AddComponent<AVPlayerManager>();
	}
}

public class AVPlayerManager : MonoBehaviour
{
	public static bool playingMovie;
	public static event Action movieWillPlay;
	public static event Action movieEnded;
	bool started;

	void Update()
	{
		if (!started)
		{
			started = true;
			if (movieWillPlay != null)
				movieWillPlay();
			return;
		}
		playingMovie = false;
		Console.WriteLine("[movie] ended");
		if (movieEnded != null)
			movieEnded();
		Destroy(gameObject);
	}

	void OnDestroy()
	{
		playingMovie = false;
	}
}
