// Stand-in for the Unity 3.x engine: Time, Application, Screen, Debug, PlayerPrefs, Input,
// Resources, and the host API (EngineHost), which is the stand-in's own and not Unity's.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public sealed class Time
	{
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float timeScale = 1f;
		// the real clock since the start (or the host's Reset), which moves within a frame
		static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
		public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
		public static int frameCount { get; private set; }
		internal static void Advance(float dt)
		{
			frameCount++;
			deltaTime = dt * timeScale;
			time += deltaTime;
		}
		internal static void Reset() { deltaTime = time = 0; timeScale = 1; frameCount = 0; clock.Restart(); }
	}

	public static class Debug
	{
		public static void Log(object message) { EngineHost.Print(message == null ? "Null" : message.ToString()); }
	}

	public static class Application
	{
		public static int loadedLevel { get; private set; }
		public static string loadedLevelName { get; private set; } = "";
		public static string absoluteURL { get { return ""; } }
		/// <summary>
		/// Always true in this stub; Unity gives false in the editor outside play mode.
		/// </summary>
		public static bool isPlaying { get { return true; } }
		public static void LoadLevel(int index) { Load(index, false); }
		public static void LoadLevelAdditive(int index) { Load(index, true); }
		static void Load(int index, bool additive)
		{
			if (!additive) { loadedLevel = index; loadedLevelName = EngineHost.LevelName(index); }
			Scene.levelToLoad = index;
			Scene.levelAdditive = additive;
		}
		/// <summary>
		/// Unity calls the named JavaScript function in the hosting web page; this stub only writes
		/// the call, with invariant-culture arguments, to the host's log.
		/// </summary>
		public static void ExternalCall(string functionName, params object[] args)
		{
			EngineHost.Print("ExternalCall " + functionName + "(" + string.Join(", ", args.Select(a => Convert.ToString(a, CultureInfo.InvariantCulture))) + ")");
		}
		/// <summary>
		/// Only logged here, where Unity runs the script in the hosting web page.
		/// </summary>
		public static void ExternalEval(string script) { EngineHost.Print("ExternalEval " + script); }
		/// <summary>
		/// Unity ends the player; here running scripts get OnApplicationQuit and prefs are saved,
		/// but the program goes on.
		/// </summary>
		public static void Quit() { Scene.Quit(); }
		internal static void Reset() { loadedLevel = 0; loadedLevelName = ""; }
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = LandscapeLeft }

	public static class Screen
	{
		/// <summary>
		/// Plain settable fields with fixed defaults in this stub; Unity's Screen.width and
		/// Screen.height are read-only and report the real window.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
		public static bool lockCursor;
		public static bool showCursor = true;
		public static ScreenOrientation orientation;
	}

	public static class iPhoneSettings
	{
		public static bool screenCanDarken = true;
	}

	// A real store, loaded from the file named by the setting PLAYERPREFS_PATH (default
	// PlayerPrefs.txt in the working folder) at start and saved there when the program quits.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> store = new Dictionary<string, object>();
		internal static string path = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "PlayerPrefs.txt";

		static PlayerPrefs()
		{
			if (File.Exists(path))
				foreach (var line in File.ReadAllLines(path))
				{
					var p = line.Split('\t');
					if (p.Length < 3) continue;
					string value = Uri.UnescapeDataString(p[2]);
					store[Uri.UnescapeDataString(p[1])] = p[0] == "i" ? int.Parse(value) : p[0] == "f" ? float.Parse(value, CultureInfo.InvariantCulture) : (object)value;
				}
			AppDomain.CurrentDomain.ProcessExit += (s, e) => Save();
		}
		public static void Save()
		{
			if (path == null) return;
			File.WriteAllLines(path, store.Select(kv => (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t"
				+ Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))));
		}
		public static bool HasKey(string key) { return store.ContainsKey(key); }
		public static void SetInt(string key, int value) { store[key] = value; }
		public static void SetFloat(string key, float value) { store[key] = value; }
		public static void SetString(string key, string value) { store[key] = value; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return store.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return store.TryGetValue(key, out var v) && v is float f ? f : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return store.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
		public static void DeleteAll() { store.Clear(); }
	}

	/// <summary>
	/// Only four keys here, far fewer than Unity's KeyCode.
	/// </summary>
	public enum KeyCode { None, Return, Escape, Space }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public float deltaTime;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static readonly HashSet<string> buttons = new HashSet<string>(), prevButtons = new HashSet<string>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), prevKeys = new HashSet<KeyCode>();
		internal static readonly bool[] mouse = new bool[3], prevMouse = new bool[3];
		internal static readonly List<Touch> touchList = new List<Touch>();
		internal static string typed = "";
		public static bool multiTouchEnabled;
		public static Vector3 mousePosition;
		public static string inputString { get { return typed; } }

		/// <summary>
		/// Any axis or button the host has not set reads 0 or false here, where Unity throws for a
		/// name missing from its input settings.
		/// </summary>
		public static float GetAxis(string name) { return axes.TryGetValue(name, out var v) ? v : 0f; }
		public static bool GetButton(string name) { return buttons.Contains(name); }
		public static bool GetButtonDown(string name) { return buttons.Contains(name) && !prevButtons.Contains(name); }
		public static bool GetButtonUp(string name) { return !buttons.Contains(name) && prevButtons.Contains(name); }
		public static bool GetKeyUp(KeyCode k) { return !keys.Contains(k) && prevKeys.Contains(k); }
		public static bool GetMouseButtonDown(int b) { return mouse[b] && !prevMouse[b]; }
		public static bool GetMouseButtonUp(int b) { return !mouse[b] && prevMouse[b]; }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch GetTouch(int i) { return touchList[i]; }

		internal static void EndFrame()
		{
			prevButtons.Clear(); prevButtons.UnionWith(buttons);
			prevKeys.Clear(); prevKeys.UnionWith(keys);
			Array.Copy(mouse, prevMouse, 3);
			typed = "";
		}
		internal static void Reset()
		{
			buttons.Clear(); prevButtons.Clear(); axes.Clear(); keys.Clear(); prevKeys.Clear(); touchList.Clear();
			Array.Clear(mouse, 0, 3); Array.Clear(prevMouse, 0, 3); typed = ""; mousePosition = Vector3.zero;
		}
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
		// Text assets live in Resources/<path>.txt beside the program (copied there by the build).
		internal static string folder = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type type)
		{
			if (prefabs.TryGetValue(path, out var o) && type.IsInstanceOfType(o)) return o;
			string file = Path.Combine(folder, path + ".txt");
			if (File.Exists(file) && type.IsAssignableFrom(typeof(TextAsset))) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
			// A missing GameObject prefab yields a new blank object here, cached under the path,
			// where Unity's Resources.Load returns null.
			if (type == typeof(GameObject))
			{
				// missing art: a blank placeholder prefab
				var blank = new GameObject(Path.GetFileName(path)) { isAsset = true };
				prefabs[path] = blank;
				return blank;
			}
			return null;
		}
	}

	// The host API: not Unity's. The program or test that plays the host's part (scenes, the
	// player's input) drives the engine through it.
	public static class EngineHost
	{
		static readonly Dictionary<int, string> levelNames = new Dictionary<int, string>();
		public static Action<string> Output = Console.WriteLine;
		public static readonly List<string> Log = new List<string>();

		internal static void Print(string line) { Log.Add(line); Output?.Invoke(line); }
		internal static string LevelName(int index) { return levelNames.TryGetValue(index, out var n) ? n : "level" + index; }

		// Called with the level number after Application.LoadLevel has cleared the old scene.
		public static void SetSceneLoader(Action<int> loader) { Scene.sceneLoader = loader; }
		public static void SetLevelName(int index, string name) { levelNames[index] = name; }
		// Builds a scene: Awake runs once every object made inside is there, as in a loaded scene.
		public static void BuildScene(Action build) { Scene.BuildScene(build); }
		public static void LoadLevelNow(int index) { Application.LoadLevel(index); Scene.Frame(0); }

		public static void Frame(float dt = 1f / 30f) { Scene.Frame(dt); }
		public static void Run(float seconds, float dt = 1f / 30f)
		{
			for (float t = 0; t < seconds - 1e-4f; t += dt) Scene.Frame(dt);
		}
		public static bool RunUntil(Func<bool> done, float maxSeconds = 60f, float dt = 1f / 30f)
		{
			for (float t = 0; t < maxSeconds; t += dt) { if (done()) return true; Scene.Frame(dt); }
			return done();
		}

		// A prefab (not in the scene; its scripts do not run) under a Resources path.
		public static GameObject NewPrefab(string path, string name = null)
		{
			var go = new GameObject(name ?? Path.GetFileName(path)) { isAsset = true };
			Resources.prefabs[path] = go;
			return go;
		}

		// input for the coming frames
		public static void SetButton(string name, bool down) { if (down) Input.buttons.Add(name); else Input.buttons.Remove(name); }
		public static void SetAxis(string name, float value) { Input.axes[name] = value; }
		public static void SetKey(KeyCode key, bool down) { if (down) Input.keys.Add(key); else Input.keys.Remove(key); }
		public static void SetMouseButton(int button, bool down, Vector2? at = null)
		{
			Input.mouse[button] = down;
			if (at.HasValue) Input.mousePosition = at.Value;
			if (down && button == 0) GUI.Click(at ?? (Vector2)Input.mousePosition);
		}
		public static void SetTouches(params Touch[] touches) { Input.touchList.Clear(); Input.touchList.AddRange(touches); }
		public static void Type(string text) { Input.typed += text; }
		// Presses a button for one frame and releases it in the next.
		public static void PressButton(string name) { SetButton(name, true); Frame(); SetButton(name, false); Frame(); }
		public static void PressKey(KeyCode key) { SetKey(key, true); Frame(); SetKey(key, false); Frame(); }

		public static void Quit() { Scene.Quit(); }
		// The texts GUI.Label showed in the last frame's GUI pass.
		public static IReadOnlyList<(Rect position, string text)> Labels { get { return GUI.shownLabels; } }

		// Clears everything between tests: objects, time, input, prefs, prefabs, log.
		public static void Reset()
		{
			Scene.Reset(); Time.Reset(); Input.Reset(); Application.Reset(); GUI.Reset(); Physics.Reset();
			PlayerPrefs.DeleteAll(); Resources.prefabs.Clear(); levelNames.Clear(); Log.Clear();
			Screen.width = 1280; Screen.height = 720;
			RenderSettings.Reset();
		}
	}
}
