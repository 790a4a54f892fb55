using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Starts the game as the host does: an empty world, a profile folder, the first scene, on to the menu.
/// </summary>
static class Game
{
	static bool registered;

	// A new start; pass the folder of an earlier start to keep its profile.
	public static string Start(string profileFolder = null)
	{
		if (!registered)
		{
			Host.Scenes.RegisterAll();
			registered = true;
		}
		Engine.Reset();
		// A new process: no handler of an earlier start stays on a static event.
		foreach (Type type in typeof(Profile).Assembly.GetTypes().Concat(typeof(IABAndroidManager).Assembly.GetTypes()))
			foreach (EventInfo e in type.GetEvents(BindingFlags.Public | BindingFlags.Static))
				type.GetField(e.Name, BindingFlags.NonPublic | BindingFlags.Static)?.SetValue(null, null);
		typeof(Profile).GetField("_data", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Profile.lastSaveTime = 0;
		Application.persistentDataPath = profileFolder ?? Directory.CreateTempSubdirectory("cynorex").FullName;
		Host.Program.Start();
		return Application.persistentDataPath;
	}

	// Runs host commands (as typed at the host) and returns what the game printed meanwhile.
	public static string Do(params string[] commands)
	{
		return Output(() =>
		{
			foreach (string command in commands)
				Host.Program.Run(command);
		});
	}

	// Runs the action and returns what the game printed meanwhile.
	public static string Output(Action action)
	{
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(log);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}
}
