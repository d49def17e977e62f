// Stand-in for the Unity engine's static services (see README): time, screen, input, logging,
// saved prefs, resources, scene loading and UI events, as the game's scripts call them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		static float scale = 1f;
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float timeScale { get { return scale; } set { scale = value; } }

		internal static void Advance(float seconds)
		{
			unscaledDeltaTime = seconds;
			deltaTime = seconds * scale;
			time += deltaTime;
		}
		internal static void Reset() { time = deltaTime = unscaledDeltaTime = 0f; scale = 1f; }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static bool fullScreen = true;
	}

	public enum KeyCode { None, Space, O, P, UpArrow, DownArrow, RightArrow, LeftArrow }

	/// <summary>The mouse is held from the frame the host presses it until the host lets go.</summary>
	public static class Input
	{
		static Vector3 mouse;
		static bool held, wasHeld, heldNow;
		static readonly HashSet<string> heldNext = new HashSet<string>();
		static readonly HashSet<string> keysNow = new HashSet<string>();

		public static Vector3 mousePosition { get { return mouse; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && heldNow && !wasHeld; }
		public static bool GetMouseButton(int button) { return button == 0 && heldNow; }
		public static bool GetKey(KeyCode key) { return keysNow.Contains(key.ToString()); }
		public static bool GetKeyDown(KeyCode key) { return keysNow.Contains(key.ToString()); }
		public static bool anyKeyDown { get { return keysNow.Count > 0 || GetMouseButtonDown(0); } }
		public static bool GetButton(string buttonName) { return keysNow.Contains(buttonName); }

		internal static void SetMouse(float x, float y, bool press) { mouse = new Vector3(x, y, 0); held = press; }
		internal static void Hold(string name) { heldNext.Add(name); }
		internal static void BeginFrame()
		{
			heldNow = held;
			keysNow.Clear();
			keysNow.UnionWith(heldNext);
			heldNext.Clear();
		}
		internal static void EndFrame() { wasHeld = heldNow; keysNow.Clear(); }
		internal static void Reset() { mouse = Vector3.zero; held = wasHeld = heldNow = false; heldNext.Clear(); keysNow.Clear(); }
	}

	public static class Application
	{
		public static string identifier { get { return "com.example.bikestunts"; } }
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log.Add(Convert.ToString(message)); Console.WriteLine(message); }
		public static void LogWarning(object message) { Log(message); }
		public static void LogError(object message) { Log(message); }
		/// <summary>Kept in Engine.Exceptions; printed the first time each one appears, as a collapsed console shows it.</summary>
		public static void LogException(Exception e)
		{
			string line = "Exception: " + e.GetType().Name + ": " + e.Message + " " + FirstFrame(e);
			if (!Engine.Exceptions.Contains(line)) Log(line);
			Engine.Exceptions.Add(line);
		}
		static string FirstFrame(Exception e)
		{
			string trace = e.StackTrace ?? string.Empty;
			int end = trace.IndexOf('\n');
			return (end < 0 ? trace : trace.Substring(0, end)).Trim();
		}
	}

	/// <summary>Saved values, kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { return GetString(key, string.Empty); }
		public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Resources
	{
		/// <summary>An asset the host added under the path, else a blank texture named after the path's last part.</summary>
		public static Object Load(string path)
		{
			Object asset;
			if (Engine.assets.TryGetValue(path, out asset)) return asset;
			Texture2D blank = new Texture2D(8, 8);
			blank.name = path.Substring(path.LastIndexOf('/') + 1);
			return blank;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	public enum LoadSceneMode { Single }

	public static class SceneManager
	{
		static readonly List<string> buildOrder = new List<string>();
		static Scene active;

		/// <summary>Fires after a load has removed the old scene's objects; the host puts the new ones in.</summary>
		public static event Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;

		public static Scene GetActiveScene() { return active; }

		/// <summary>The load happens at the end of the frame.</summary>
		public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
		public static void LoadScene(int sceneBuildIndex) { LoadScene(buildOrder[sceneBuildIndex]); }

		internal static void Activate(string sceneName)
		{
			if (!buildOrder.Contains(sceneName)) buildOrder.Add(sceneName);
			active = new Scene { name = sceneName, buildIndex = buildOrder.IndexOf(sceneName) };
		}
		internal static void RaiseLoaded() { if (sceneLoaded != null) sceneLoaded(active, LoadSceneMode.Single); }
		internal static void Reset() { buildOrder.Clear(); active = new Scene(); sceneLoaded = null; }
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	public class UnityEvent
	{
		internal readonly List<UnityAction> persistent = new List<UnityAction>();
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }

		/// <summary>Calls the scene's calls, then every listener; what one throws is logged and the rest still run.</summary>
		public void Invoke()
		{
			List<UnityAction> calls = new List<UnityAction>(persistent);
			calls.AddRange(listeners);
			foreach (UnityAction a in calls)
			{
				try { a(); }
				catch (Exception e) { Debug.LogException(e); }
			}
		}
	}
}
