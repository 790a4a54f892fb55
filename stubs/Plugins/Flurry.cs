// Stand-in for the Flurry analytics plug-ins (FlurryAndroid, FlurryBinding): prints each event and its parameters.
using System;
using System.Collections.Generic;
using System.Linq;

public static class FlurryAndroid
{
	public static void onStartSession(string apiKey)
	{
		// Nothing is sent to the Flurry service; the API key is ignored and every event is only
		// printed to the console.
		Console.WriteLine("[analytics] session start");
	}

	public static void onEndSession()
	{
		Console.WriteLine("[analytics] session end");
	}

	public static void logEvent(string name, bool isTimed)
	{
		Print(name, null, isTimed);
	}

	public static void logEvent(string name, Dictionary<string, string> parameters, bool isTimed)
	{
		Print(name, parameters, isTimed);
	}

	public static void endTimedEvent(string name)
	{
		Console.WriteLine("[analytics] end " + name);
	}

	internal static void Print(string name, Dictionary<string, string> parameters, bool isTimed)
	{
		string line = "[analytics] " + name;
		if (parameters != null)
			line += " {" + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)) + "}";
		Console.WriteLine(isTimed ? line + " (timed)" : line);
	}
}

public static class FlurryBinding
{
	public static void startSession(string apiKey)
	{
		Console.WriteLine("[analytics] ios session start");
	}

	public static void logEvent(string name, bool isTimed)
	{
		FlurryAndroid.Print(name, null, isTimed);
	}

	public static void logEventWithParameters(string name, Dictionary<string, string> parameters, bool isTimed)
	{
		FlurryAndroid.Print(name, parameters, isTimed);
	}

	public static void endTimedEvent(string name)
	{
		FlurryAndroid.endTimedEvent(name);
	}
}
