// Stand-in for the Unity engine: Animation and AudioSource (state only, clip time advances), Handheld movies
using System;
using System.Collections;
using System.Collections.Generic;
namespace UnityEngine {
public enum WrapMode { Default = 0, Once = 1, Loop = 2 }
public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
public class AnimationClip : Object { public float length; public WrapMode wrapMode; }
[Serializable]
public class AnimationState {
	public string name; public AnimationClip clip;
	public float speed = 1, time, weight, length;
	public bool enabled;
	public int layer;
	public WrapMode wrapMode;
}
public class Animation : Behaviour, IEnumerable {
	List<AnimationState> states = new List<AnimationState>();
	public WrapMode wrapMode;
	public AnimationState this[string n] { get { AnimationState s = states.Find(x => x.name == n); if (s == null) states.Add(s = new AnimationState { name = n, wrapMode = wrapMode }); return s; } }
	public void AddClip(AnimationClip c, string n) { AnimationState s = this[n]; s.clip = c; s.length = c.length; s.wrapMode = c.wrapMode; }
	public bool isPlaying => states.Exists(s => s.enabled);
	public bool Play(string n, PlayMode m = PlayMode.StopSameLayer) {
		AnimationState s = this[n];
		foreach (AnimationState o in states) if (o != s && (m == PlayMode.StopAll || o.layer == s.layer)) o.enabled = false;
		s.enabled = true; s.time = 0; s.weight = 1;
		return true;
	}
	public AnimationState PlayQueued(string n, QueueMode q = QueueMode.CompleteOthers, PlayMode m = PlayMode.StopSameLayer) { if (q == QueueMode.PlayNow || !isPlaying) Play(n, m); return this[n]; }
	public AnimationState CrossFadeQueued(string n, float fade = 0.3f, QueueMode q = QueueMode.CompleteOthers, PlayMode m = PlayMode.StopSameLayer) => PlayQueued(n, q, m);
	public void Stop(string n) { AnimationState s = this[n]; s.enabled = false; s.time = 0; }
	public IEnumerator GetEnumerator() => states.ToArray().GetEnumerator();
	internal void Tick() {
		foreach (AnimationState s in states) {
			if (!s.enabled) continue;
			s.time += Time.deltaTime * s.speed;
			WrapMode w = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
			if ((w == WrapMode.Once || w == WrapMode.Default) && s.time >= s.length) { s.enabled = false; s.time = 0; }
		}
	}
}
public class AudioClip : Object { }
public class AudioSource : Behaviour {
	bool playing;
	public AudioClip clip;
	public float time;
	public bool isPlaying => playing;
	public void Play() { playing = true; time = 0; }
	public void Stop() { playing = false; time = 0; }
}
public static class AudioListener { public static float volume = 1; }
public enum FullScreenMovieControlMode { Hidden }
}
