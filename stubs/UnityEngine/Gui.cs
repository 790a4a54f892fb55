// Stand-in for the Unity engine: immediate-mode GUI (texts are recorded; a button returns true when the host clicks its label)
using System.Collections.Generic;
namespace UnityEngine {
public static class GUI {
	internal static List<string> labels = new List<string>();
	internal static string click; internal static bool clicked;
	internal static bool Btn(string t) { labels.Add(t ?? ""); if (click == null || click != t) return false; clicked = true; return true; }
	public static void Label(Rect r, string t) => labels.Add(t ?? "");
	public static bool Button(Rect r, string t) => Btn(t);
}
}
