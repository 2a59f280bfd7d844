using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh save in a file of its own, on Android, at startgame.</summary>
public abstract class GameTest
{
	protected static readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "sniper-test-prefs.txt");

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", PrefsFile);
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
		var console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try { foreach (string c in commands) output.Write(Program.Run(c)); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	protected static void Frames(int n) { Run("frames " + n); }

	protected static T Find<T>(string name) where T : class { return GameObject.Find(name).GetComponent<T>(); }

	/// <summary>Saves the shop's gun as playGame does, then builds the battle; tweak may change the scene before its first frame.</summary>
	protected static void Battle(string scene, int bigLevel = 0, Action tweak = null)
	{
		PlayerPrefs.SetInt("Mode", scene == "scene1" ? 0 : 1);
		PlayerPrefs.SetInt("bigLevel", bigLevel);
		Program.Load("xuanqiang");
		Run("press xuanqiang saveGunProperty");
		Program.Load(scene);
		tweak?.Invoke();
		Program.Frame();
		Frames(2);
	}

	/// <summary>The starting gun at its best, for long fights: high damage, fast fire and reload, a full clip.</summary>
	protected static void StrongGun()
	{
		foreach (int stat in new[] { 0, 1, 2, 3 }) PlayerPrefs.SetInt("gunProperty0" + stat, 8);
	}

	protected static GameObject[] Enemies()
	{
		return Engine.objects.Where(o => o.activeInHierarchy && ((o.GetComponent<aiProperty>()?.aiBlood ?? 0) > 0 || (o.GetComponent<endlessAiProperty>()?.aiBlood ?? 0) > 0)).ToArray();
	}

	protected static Camera ActiveCamera() { return Engine.objects.Select(g => g.GetComponent<Camera>()).Last(c => c != null && c.gameObject.activeInHierarchy); }

	static bool Ready(GameObject e)
	{
		aiMove story = e.GetComponent<aiMove>();
		float t = story != null ? story.aimoveStateOneTime : e.GetComponent<endlessAiMove>().aimoveStateOneTime;
		string clip = e.transform.FindChild("man1").GetComponent<Animation>().playing;
		bool gun = story != null ? playerManager.playermanager.shejikaiguan == 2 : endlessPlayerManager.endlessplayerManager.shejikaiguan == 2;
		return gun && t > 0.1f && t < 3 && new[] { "zhandun", "dunzhan", "zhanlisheji", "bosssheji" }.Contains(clip);
	}

	/// <summary>As a player: waits until the enemy stands and the gun is ready, taps its head or body, fires from the fire zone and closes the scope.</summary>
	protected static void Shoot(GameObject enemy, string part = "tou")
	{
		for (int i = 0; i < 900 && !Ready(enemy); i++) Program.Frame();
		Run("tap " + Program.Pixel(ActiveCamera(), enemy, part), "tap 700 50", "tap 400 300");
	}

	/// <summary>Shoots every enemy that comes until that many are dead.</summary>
	protected static void Kill(int count)
	{
		for (int i = 0; i < 600 && count > 0; i++)
		{
			GameObject[] living = Enemies();
			if (living.Length == 0) { Program.Frame(); continue; }
			Shoot(living[0]);
			count -= living.Except(Enemies()).Count();
		}
		Assert.Equal(0, count);
	}
}
