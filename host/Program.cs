// The host does the engine's part: it builds the scenes (Scenes.cs), runs frames of 1/30 s,
// follows Application.LoadLevel, feeds typed input and prints the screen. Commands come one a line
// on standard input; '#' starts a comment.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program
{
	const float Step = 1f / 30;
	public static string scene;

	public static void Main()
	{
		Load("startgame");
		Engine.Frame(Step);
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null)
		{
			string output = Run(line);
			if (output.Length > 0) Console.Write(output);
		}
	}

	/// <summary>Clears the scene and builds the named one.</summary>
	public static void Load(string name)
	{
		Engine.Clear();
		scene = name;
		if (Scenes.builders.TryGetValue(name, out Action build)) build();
		else Console.WriteLine("scene " + name + " is not built");
	}

	/// <summary>Runs a frame; a level loaded at its end is built and runs its first frame.</summary>
	public static void Frame()
	{
		Engine.Frame(Step);
		while (Application.pendingLevel != null)
		{
			Load(Application.pendingLevel);
			Engine.Frame(Step);
		}
	}

	static void Frames(int n) { for (int i = 0; i < n && !Application.quit; i++) Frame(); }

	static void Touch(TouchPhase phase, float x, float y)
	{
		Input.touches.Add(new Touch { phase = phase, position = new Vector2(x, y) });
		Frame();
	}

	/// <summary>Runs one command and returns what it prints.</summary>
	public static string Run(string line)
	{
		string[] w = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return "";
		float[] n = w.Skip(1).Select(s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0).ToArray();
		switch (w[0])
		{
			case "frames": Frames((int)n[0]); break;
			case "press":
				GameObject target = GameObject.Find(w[1]);
				if (target == null) return "no active object " + w[1] + "\n";
				target.SendMessage(w[2]);
				Frame();
				break;
			case "tap": Touch(TouchPhase.Began, n[0], n[1]); Touch(TouchPhase.Ended, n[0], n[1]); break;
			case "drag":
				int steps = n.Length > 4 ? (int)n[4] : 10;
				Touch(TouchPhase.Began, n[0], n[1]);
				for (int i = 1; i <= steps; i++) Touch(TouchPhase.Moved, n[0] + (n[2] - n[0]) * i / steps, n[1] + (n[3] - n[1]) * i / steps);
				Touch(TouchPhase.Ended, n[2], n[3]);
				break;
			case "click":
				Input.mousePosition = new Vector3(n[0], n[1], 0);
				Input.mouseDown = true;
				Frame();
				break;
			case "key":
				for (int i = 0; i < (n.Length > 1 ? (int)n[1] : 1); i++)
				{
					Input.held.Add(w[1]);
					if (i == 0) Input.down.Add(w[1]);
					Frame();
				}
				break;
			case "platform":
				Application.platform = w[1] == "editor" ? RuntimePlatform.WindowsEditor : w[1] == "player" ? RuntimePlatform.WindowsPlayer : RuntimePlatform.Android;
				break;
			case "show": return Show();
			case "quit": Application.Quit(); break;
			default: return "unknown command " + w[0] + "\n";
		}
		return "";
	}

	/// <summary>The screen: the scene, the active UI under "UI Root", and each living enemy as the active camera sees it.</summary>
	public static string Show()
	{
		var o = new StringBuilder("scene " + scene + "\n");
		GameObject root = GameObject.Find("UI Root");
		if (root != null) foreach (Transform t in root.transform.children) ShowUi(t, o);
		Camera cam = Engine.objects.Select(g => g.GetComponent<Camera>()).LastOrDefault(c => c != null && c.gameObject.activeInHierarchy);
		foreach (GameObject e in Engine.objects.Where(g => g.activeInHierarchy && Blood(g) > 0).ToList())
			o.Append("enemy " + e.name + " head " + Pixel(cam, e, "tou") + " body " + Pixel(cam, e, "shen") + "\n");
		return o.ToString();
	}

	static void ShowUi(Transform t, StringBuilder o)
	{
		if (!t.gameObject.activeSelf) return;
		UILabel label = t.GetComponent<UILabel>();
		UISprite sprite = t.GetComponent<UISprite>();
		if (label != null) o.Append("label " + t.name + ": " + label.text + "\n");
		else if (sprite != null) o.Append("sprite " + t.name + ": " + sprite.fillAmount.ToString("0.##", CultureInfo.InvariantCulture) + "\n");
		else o.Append("shown " + t.name + "\n");
		foreach (Transform c in t.children) ShowUi(c, o);
	}

	static int Blood(GameObject g)
	{
		aiProperty story = g.GetComponent<aiProperty>();
		endlessAiProperty endless = g.GetComponent<endlessAiProperty>();
		return story != null ? story.aiBlood : endless != null ? endless.aiBlood : 0;
	}

	/// <summary>Where the named part shows on screen, in whole pixels from the bottom left.</summary>
	public static string Pixel(Camera cam, GameObject enemy, string part)
	{
		Transform t = enemy.GetComponentsInChildren<Transform>().First(c => c.name == part);
		Vector3 p = cam.WorldToScreenPoint(t.position);
		return Math.Round(p.x) + " " + Math.Round(p.y);
	}
}
