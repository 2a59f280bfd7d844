// Stand-in for the Unity engine's player loop (the engine can't be had here): the loaded scene,
// Awake/Start/Update in creation order, coroutines, animation time, the destroy queue and
// Application.LoadLevel, plus Time, Screen, Application, Input, Debug, Gizmos and PlayerPrefs.
// The host calls Engine.Frame once a frame and builds the scene that LoadLevel names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Host")]
[assembly: InternalsVisibleTo("Tests")]

namespace UnityEngine
{
	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Animation> animations = new List<Animation>();
		internal static readonly List<string> errors = new List<string>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<GameObject, float> doomed = new Dictionary<GameObject, float>();
		internal static float time;

		class Coroutine { public MonoBehaviour owner; public IEnumerator routine; public float wait; }

		/// <summary>Runs one frame of step seconds (before Time.timeScale).</summary>
		internal static void Frame(float step)
		{
			Time.deltaTime = step * Time.timeScale;
			time += Time.deltaTime;
			foreach (MonoBehaviour b in behaviours.ToList())
				if (!b.started && Live(b)) { b.started = true; Call(b, "Start"); }
			foreach (MonoBehaviour b in behaviours.ToList())
				if (b.started && Live(b)) Call(b, "Update");
			foreach (Coroutine c in coroutines.ToList())
			{
				if (!Live(c.owner) || (c.wait -= Time.deltaTime) > 0) continue;
				Step(c);
			}
			foreach (Animation a in animations.ToList())
				if (a.gameObject.activeInHierarchy) a.Advance(Time.deltaTime);
			foreach (var pair in doomed.Where(p => p.Value <= time).ToList()) Remove(pair.Key);
			Input.NextFrame();
		}

		static bool Live(MonoBehaviour b) { return !b.gameObject.destroyed && b.gameObject.activeInHierarchy; }

		/// <summary>Empties the scene before the host builds the next one.</summary>
		internal static void Clear()
		{
			foreach (GameObject o in objects.ToList()) o.destroyed = true;
			objects.Clear(); behaviours.Clear(); animations.Clear(); coroutines.Clear(); doomed.Clear();
			Application.pendingLevel = null;
		}

		internal static void Awake(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || b.awoken) return;
			b.awoken = true;
			Call(b, "Awake");
		}

		/// <summary>Wakes the scripts of an object that has just become active, and of its active children.</summary>
		internal static void Activated(GameObject go)
		{
			foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>()) Awake(b);
		}

		static void Call(MonoBehaviour b, string method)
		{
			MethodInfo m = Method(b.GetType(), method);
			if (m != null) Call(b, () => m.Invoke(b, null));
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>A script's method of that name taking nothing, declared on its class or a base class, or null.</summary>
		internal static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
				found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			return methods[(type, name)] = found;
		}

		/// <summary>A script's exception is printed and the frame goes on, as in Unity.</summary>
		internal static void Call(MonoBehaviour b, Action action)
		{
			try { action(); }
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				string line = e.GetType().Name + ": " + e.Message + " (" + b.GetType().Name + ") " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
				errors.Add(line);
				Console.WriteLine("exception: " + line);
			}
		}

		/// <summary>Runs the routine at once up to its first yield.</summary>
		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Step(c);
		}

		static void Step(Coroutine c)
		{
			bool more = false;
			Call(c.owner, () => more = c.routine.MoveNext());
			if (!more) { coroutines.Remove(c); return; }
			WaitForSeconds w = c.routine.Current as WaitForSeconds;
			c.wait = w == null ? 0 : w.seconds;
		}

		internal static void Destroy(Object obj, float t)
		{
			GameObject go = obj as GameObject;
			if (go == null || go.destroyed) return;
			float at = time + t;
			if (!doomed.TryGetValue(go, out float was) || at < was) doomed[go] = at;
		}

		static void Remove(GameObject go)
		{
			doomed.Remove(go);
			if (go.destroyed) return;
			go.transform.SetParent(null);
			foreach (GameObject o in go.SelfAndDescendants())
			{
				o.destroyed = true;
				objects.Remove(o);
				foreach (Component c in o.components) { behaviours.Remove(c as MonoBehaviour); animations.Remove(c as Animation); }
				coroutines.RemoveAll(k => k.owner.gameObject == o);
			}
		}

		static IEnumerable<GameObject> SelfAndDescendants(this GameObject go)
		{
			yield return go;
			foreach (Transform c in go.transform.children.ToList())
				foreach (GameObject o in c.gameObject.SelfAndDescendants()) yield return o;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		/// <summary>Waits that many seconds of game time.</summary>
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 800;
		public static int height { get; internal set; } = 480;
	}

	public enum RuntimePlatform { WindowsEditor, WindowsPlayer, Android }

	public static class Application
	{
		internal static string pendingLevel;
		internal static bool quit;
		public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.Android;
		/// <summary>Loads the named scene after this frame.</summary>
		public static void LoadLevel(string name) { pendingLevel = name; }
		public static void Quit() { quit = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawRay(Vector3 from, Vector3 direction) { }
	}

	public enum TouchPhase { Began, Moved, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase { get; internal set; }
		public Vector2 position { get; internal set; }
	}

	/// <summary>Fed by the host before each frame; what is fed lasts that one frame.</summary>
	public static class Input
	{
		internal static readonly List<Touch> touches = new List<Touch>();
		internal static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>();
		internal static bool mouseDown;
		public static Vector3 mousePosition { get; internal set; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int i) { return touches[i]; }
		public static bool GetKey(string name) { return held.Contains(name); }
		public static bool GetKeyDown(string name) { return down.Contains(name); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

		internal static void NextFrame()
		{
			touches.Clear(); held.Clear(); down.Clear();
			mouseDown = false;
		}
	}

	/// <summary>Saved settings, kept in a plain file (PLAYERPREFS_PATH, default playerprefs.txt in the working folder).</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string Path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.txt"; } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(Path))
						foreach (string line in File.ReadAllLines(Path))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
						}
				}
				return values;
			}
		}

		static void Set(string key, string value)
		{
			Values[key] = value;
			File.WriteAllLines(Path, values.Select(p => p.Key + "\t" + p.Value));
		}

		public static int GetInt(string key) { return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0; }
		public static string GetString(string key) { return Values.TryGetValue(key, out string v) ? v : ""; }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static void DeleteAll() { Values.Clear(); File.Delete(Path); }
	}
}
