using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh save in a file of its own, on Android, at startgame.</summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Path.Combine(Path.GetTempPath(), "sniper-test-prefs.txt"));
		PlayerPrefs.DeleteAll();
		Application.platform = RuntimePlatform.Android;
		Application.quit = false;
		Time.timeScale = 1;
		Engine.errors.Clear();
		Program.Load("startgame");
		Program.Frame();
	}

	protected static string Run(params string[] commands)
	{
		string output = "";
		foreach (string c in commands) output += Program.Run(c);
		return output;
	}
}
