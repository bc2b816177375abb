// The engine's host side, standing in for the Unity player loop: scenes registered by name and
// built in code, frames run one by one with Unity's message order, input fed in, and what happened
// printed through Output. Its state is static; Reset clears it.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameSeconds = 1f / 60f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static bool building;
		internal static bool quit;

		/// <summary>
		/// Where logs, errors, exceptions, opened URLs and quit are told.
		/// </summary>
		public static Action<string> Output = Console.WriteLine;

		public static bool QuitRequested { get { return quit; } }

		/// <summary>
		/// Live objects, in the order they were made.
		/// </summary>
		public static IList<GameObject> Objects { get { return objects.AsReadOnly(); } }

		/// <summary>
		/// The last frame's GUI draws.
		/// </summary>
		public static IList<string> GuiDraws { get { return GUI.draws.AsReadOnly(); } }

		public static void Reset(int seed)
		{
			objects.Clear();
			scenes.Clear();
			destroys.Clear();
			GUI.draws.Clear();
			ClearInput();
			Input.mousePosition = Vector3.zero;
			Time.time = Time.realtimeSinceStartup = 0f;
			Time.timeScale = 1f;
			Application.pendingLevel = null;
			Application.loadedLevelName = null;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Screen.width = 960;
			Screen.height = 640;
			Random.source = new System.Random(seed);
			PlayerPrefs.Open(null);
			GameCenterBinding.Reset();
			quit = false;
		}

		public static void UsePrefsFile(string path) { PlayerPrefs.Open(path); }

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		public static void LoadFirst(string name) { LoadScene(name); }

		/// <summary>
		/// Runs build with Awake held back, then wakes every live object it made.
		/// </summary>
		public static void Build(Action build)
		{
			building = true;
			try { build(); }
			finally { building = false; }
			foreach (GameObject go in objects.ToArray()) Awaken(go);
		}

		/// <summary>
		/// Takes the object and its children out of every scene: a template for Instantiate.
		/// </summary>
		public static void MakePrefab(GameObject go)
		{
			go.isPrefab = true;
			objects.Remove(go);
			foreach (Transform child in go.transform.children) MakePrefab(child.gameObject);
		}

		public static void RunFrame()
		{
			Time.time += FrameSeconds * Time.timeScale;
			Time.realtimeSinceStartup += FrameSeconds;
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour mb && mb.enabled) live.Add(mb);
			foreach (MonoBehaviour mb in live)
			{
				if (mb.started || !Alive(mb)) continue;
				mb.started = true;
				Call(mb, "Start");
			}
			foreach (string message in new[] { "Update", "LateUpdate", "OnGUI" })
			{
				if (message == "OnGUI") GUI.draws.Clear();
				foreach (MonoBehaviour mb in live)
					if (mb.started && Alive(mb)) Call(mb, message);
			}
			EndFrame();
			ClearInput();
		}

		public static void RunSeconds(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / FrameSeconds) && !quit; i++) RunFrame();
		}

		public static void KeyUp(KeyCode key)
		{
			Input.keysUp.Add(key);
			RunFrame();
		}

		public static void MouseDown(Vector3 position)
		{
			Input.mousePosition = position;
			Input.mouseDown = true;
			RunFrame();
		}

		public static void MouseUp(Vector3 position)
		{
			Input.mousePosition = position;
			Input.mouseUp = true;
			RunFrame();
		}

		public static void Print(string line) { Output(line); }

		internal static void ReportException(Exception e)
		{
			string where = e.StackTrace == null ? "" : " " + e.StackTrace.Split('\n')[0].Trim();
			Print("exception: " + e.GetType().Name + ": " + e.Message + where);
		}

		internal static void ScheduleDestroy(Object obj, float seconds)
		{
			destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + seconds));
		}

		/// <summary>
		/// Sends Awake to the scripts of a live, active object and its children that have not had it.
		/// </summary>
		internal static void Awaken(GameObject go)
		{
			if (building || go.isPrefab || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour mb) || mb.awoken) continue;
				mb.awoken = true;
				Call(mb, "Awake");
			}
			foreach (Transform child in go.transform.children.ToArray()) Awaken(child.gameObject);
		}

		static bool Alive(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

		static void Call(MonoBehaviour mb, string message)
		{
			MethodInfo m = FindMethod(mb.GetType(), message);
			if (m == null) return;
			try { m.Invoke(mb, null); }
			catch (TargetInvocationException e) { ReportException(e.InnerException); }
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1)
					{
						found = m;
						break;
					}
			methods[key] = found;
			return found;
		}

		static void EndFrame()
		{
			foreach (KeyValuePair<Object, float> d in destroys.ToArray())
				if (d.Value <= Time.time)
				{
					destroys.Remove(d);
					d.Key.DestroyNow();
				}
			if (Application.pendingLevel != null)
			{
				string name = Application.pendingLevel;
				Application.pendingLevel = null;
				LoadScene(name);
			}
		}

		static void LoadScene(string name)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.keptOnLoad) go.DestroyNow();
			Application.loadedLevelName = name;
			Print("scene " + name);
			Build(scenes[name]);
			EndFrame();
		}

		static void ClearInput()
		{
			Input.keysUp.Clear();
			Input.mouseDown = Input.mouseUp = false;
		}
	}
}
