/*
 * Base for the xunit tests, which run one at a time because they share static state: Play feeds
 * text commands to Program.Execute and returns the screen from the last one, and Wait advances the
 * engine by whole frames.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on the MainMenu with its own PlayerPrefs file, a new MainGame and level 1.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.GetTempFileName());
		Program.Start();
		// Nulls MainGame's private static _instance by reflection.
		typeof(MainGame).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Constants.selectedLevel = 1;
		Screen.width = 960;
		Screen.height = 640;
	}

	protected static MainGame Game => MainGame.Instance;

	protected static string Play(params string[] commands)
	{
		// With no commands, Play returns null.
		string screen = null;
		foreach(string command in commands)
		{
			screen = Program.Execute(command);
		}
		return screen;
	}

	protected static void Wait(float seconds)
	{
		// Rounds up to whole frames: with a FrameTime of 0.02, Wait(0.05f) steps three frames, at
		// t = 0, 0.02 and 0.04.
		for(float t = 0; t < seconds; t += Engine.FrameTime)
		{
			Engine.Step();
		}
	}
}
