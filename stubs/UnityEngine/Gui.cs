// Stand-in for the Unity engine: immediate-mode GUI (texts are recorded; a button returns true when the host clicks its label)
using System.Collections.Generic;
namespace UnityEngine {
public sealed class GUILayoutOption { }
public static class GUI {
	internal static List<string> labels = new List<string>();
	internal static string click; internal static bool clicked;
	public static bool enabled = true, changed;
	internal static bool Btn(string t) { labels.Add(t ?? ""); if (click == null || click != t) return false; clicked = true; return true; }
	public static void Label(Rect r, string t) => labels.Add(t ?? "");
	public static void Box(Rect r, string t) => labels.Add(t ?? "");
	public static bool Button(Rect r, string t) => Btn(t);
}
public static class GUILayout {
	public static void Label(string t, params GUILayoutOption[] o) => GUI.labels.Add(t ?? "");
	public static void Box(string t, params GUILayoutOption[] o) => GUI.labels.Add(t ?? "");
	public static bool Button(string t, params GUILayoutOption[] o) => GUI.Btn(t);
	public static void Space(float p) { } public static void FlexibleSpace() { }
	public static GUILayoutOption Width(float w) => new GUILayoutOption(); public static GUILayoutOption Height(float h) => new GUILayoutOption();
}
}
