// Stand-in for Unity's application-level statics (Application, Screen, Time, Input, PlayerPrefs,
// Debug). What Unity takes from the device, the host (Host.cs) sets here.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor,
		OSXPlayer,
		WindowsPlayer,
		OSXWebPlayer,
		OSXDashboardPlayer,
		WindowsWebPlayer,
		WindowsEditor,
		IPhonePlayer,
		Android,
		LinuxPlayer,
		FlashPlayer
	}

	public static class Application
	{
		internal static string pendingLevel;

		/// <summary>
		/// A writable field set to LinuxPlayer whatever machine runs the game, and the host may set
		/// it; Unity's platform is read-only and reports the device actually running.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int targetFrameRate;
		public static string loadedLevelName { get; internal set; }

		/// <summary>
		/// Always false; Unity gives true when running inside the Editor.
		/// </summary>
		public static bool isEditor { get { return false; } }

		/// <summary>
		/// The scene is built at the end of the frame; until then isLoadingLevel is true.
		/// </summary>
		public static void LoadLevel(string name) { pendingLevel = name; }

		public static bool isLoadingLevel { get { return pendingLevel != null; } }

		/// <summary>
		/// Only prints the URL through the host; Unity hands it to the system browser.
		/// </summary>
		public static void OpenURL(string url) { Host.Print("open url " + url); }

		public static void Quit()
		{
			Host.quit = true;
			Host.Print("quit");
		}
	}

	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }

		/// <summary>
		/// A fixed 1/60 second scaled by timeScale, whereas Unity measures the real length of the
		/// last frame.
		/// </summary>
		public static float deltaTime { get { return Host.FrameSeconds * timeScale; } }
	}

	/// <summary>
	/// Holds only this frame's input, fed by the host.
	/// </summary>
	public static class Input
	{
		internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		internal static bool mouseDown, mouseUp;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		/// <summary>
		/// Only button 0 can ever report; Unity also reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
	}

	/// <summary>
	/// Kept in a text file, a key a line, written on each change. No file set: kept in memory.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;

		internal static void Open(string path)
		{
			values.Clear();
			file = path;
			if (file == null || !File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file))
			{
				int eq = line.IndexOf('=');
				if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
			}
		}

		static void Write()
		{
			if (file == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in values) lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(file, lines);
		}

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			return values.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue)
		{
			return values.TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
		}

		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }

		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }

		static void Set(string key, string value)
		{
			values[key] = value;
			Write();
		}

		public static void DeleteKey(string key)
		{
			if (values.Remove(key)) Write();
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Print(message == null ? "Null" : message.ToString()); }

		public static void LogError(object message) { Host.Print("error: " + message); }
	}
}
