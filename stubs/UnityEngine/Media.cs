// Stand-in for the Unity engine: Animation and AudioSource (state only, clip time advances), the movie control mode
using System;
using System.Collections.Generic;
namespace UnityEngine {
public enum WrapMode { Default = 0, Once = 1, Loop = 2 }
public class AnimationClip : Object { public float length; public WrapMode wrapMode; }
[Serializable]
public class AnimationState {
	public string name;
	public float time, length;
	public bool enabled;
	public WrapMode wrapMode;
}
public class Animation : Behaviour {
	List<AnimationState> states = new List<AnimationState>();
	public WrapMode wrapMode;
	/// <summary>
	/// An unknown name adds and returns a new state here, where Unity returns null for a clip the
	/// Animation does not hold.
	/// </summary>
	public AnimationState this[string n] { get { AnimationState s = states.Find(x => x.name == n); if (s == null) states.Add(s = new AnimationState { name = n, wrapMode = wrapMode }); return s; } }
	public void AddClip(AnimationClip c, string n) { AnimationState s = this[n]; s.length = c.length; s.wrapMode = c.wrapMode; }
	public bool isPlaying => states.Exists(s => s.enabled);
	public bool Play(string n) {
		AnimationState s = this[n];
		foreach (AnimationState o in states) if (o != s) o.enabled = false;
		s.enabled = true; s.time = 0;
		return true;
	}
	public AnimationState CrossFadeQueued(string n) { if (!isPlaying) Play(n); return this[n]; }
	internal void Tick() {
		foreach (AnimationState s in states) {
			if (!s.enabled) continue;
			s.time += Time.deltaTime;
			WrapMode w = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
			if ((w == WrapMode.Once || w == WrapMode.Default) && s.time >= s.length) { s.enabled = false; s.time = 0; }
		}
	}
}
public class AudioClip : Object { }
public class AudioSource : Behaviour {
	bool playing;
	public AudioClip clip;
	public bool isPlaying => playing;
	public void Play() { playing = true; }
	public void Stop() { playing = false; }
}
public static class AudioListener { public static float volume = 1; }
public enum FullScreenMovieControlMode { Hidden }
}
