// Stand-in for the Thumbr portal-button plug-in: prints the button and portal it would show or remove.
using System;
using UnityEngine;

public static class ThumbrPlugin
{
	const float ButtonSize = 64f;

	public static void Initialize()
	{
		Console.WriteLine("[thumbr] initialized");
	}

	public static float GetButtonWidth()
	{
		return ButtonSize;
	}

	public static float GetButtonHeight()
	{
		return ButtonSize;
	}

	public static float GetWindowWidth()
	{
		return Screen.width;
	}

	public static float GetWindowHeight()
	{
		return Screen.height;
	}

	public static void PlaceButtonViewForLocation(float x, float y)
	{
		Console.WriteLine("[thumbr] button shown at (" + x + ", " + y + ")");
	}

	public static void RemoveButtonView()
	{
		Console.WriteLine("[thumbr] button removed");
	}

	public static void StartThumbrPortal()
	{
		Console.WriteLine("[thumbr] portal opened");
	}

	public static void StopThumbrPortal()
	{
		Console.WriteLine("[thumbr] portal closed");
	}
}
