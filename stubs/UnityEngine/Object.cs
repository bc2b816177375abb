// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour): a plain replacement that lets the game's scripts run outside Unity. Host.cs runs
// the frames and the scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Base of everything the engine owns. A destroyed object compares equal to null, as in Unity.
	/// </summary>
	public class Object
	{
		string ownName;
		internal bool destroyed;

		public virtual string name { get { return ownName; } set { ownName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }

		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Gives the bare name; Unity's ToString appends the type in parentheses.
		/// </summary>
		public override string ToString() { return name; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject clone = Cloner.Clone(source);
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Host.Awaken(clone);
			if (original is Component c) return clone.GetComponent(c.GetType());
			return clone;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float seconds)
		{
			if (IsNull(obj)) return;
			Host.ScheduleDestroy(obj, seconds);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (IsNull(obj)) return;
			obj.DestroyNow();
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			// Marks the root of whatever hierarchy holds the object, so a call on a child keeps
			// its whole root; Unity only honours this for root objects and warns otherwise.
			if (go != null) go.transform.root.gameObject.keptOnLoad = true;
		}

		internal virtual void DestroyNow() { destroyed = true; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keptOnLoad;
		internal bool isPrefab;
		bool ownActive = true;

		public GameObject(string name)
		{
			this.name = name;
			Transform t = new Transform();
			t.owner = this;
			components.Add(t);
			Host.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		/// <summary>
		/// The object's own flag only (Unity 3): a child of an inactive parent keeps its flag.
		/// </summary>
		public bool active
		{
			get { return ownActive; }
			set
			{
				bool was = activeInHierarchy;
				ownActive = value;
				if (!was && activeInHierarchy) Host.Awaken(this);
			}
		}

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (!t.gameObject.ownActive) return false;
				return !destroyed;
			}
		}

		public void SetActiveRecursively(bool state)
		{
			bool was = activeInHierarchy;
			SetOwnRecursively(state);
			if (!was && activeInHierarchy) Host.Awaken(this);
		}

		void SetOwnRecursively(bool state)
		{
			ownActive = state;
			foreach (Transform child in transform.children.ToArray()) child.gameObject.SetOwnRecursively(state);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(need.type) == null) AddComponent(need.type);
			Component c = (Component)Activator.CreateInstance(type);
			c.owner = this;
			components.Add(c);
			Host.Awaken(this);
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public T GetComponentInChildren<T>() where T : Component
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}

		/// <summary>
		/// Self first, then the children depth first; objects that are not active are skipped.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found) where T : Component
		{
			if (!activeInHierarchy) return;
			foreach (Component c in components)
				if (c is T t && !c.destroyed) found.Add(t);
			foreach (Transform child in transform.children) child.gameObject.Collect(found);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		/// <summary>
		/// Calls the method on every script here that has it, private ones too. A method without
		/// parameters is called without the value.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				if (!(c is MonoBehaviour) || c.destroyed) continue;
				MethodInfo m = Host.FindMethod(c.GetType(), methodName);
				if (m == null) continue;
				received = true;
				object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
				try { m.Invoke(c, args); }
				catch (TargetInvocationException e) { Host.ReportException(e.InnerException); }
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}

		public static GameObject Find(string name)
		{
			// Matches the exact name only, taking the earliest-made active object; Unity's Find
			// also accepts a slash-separated path through the hierarchy.
			foreach (GameObject go in Host.objects)
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		internal override void DestroyNow()
		{
			if (destroyed) return;
			foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyNow();
			foreach (Component c in components) c.destroyed = true;
			Transform parent = transform.parent;
			if (parent != null) parent.children.Remove(transform);
			destroyed = true;
			Host.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public Renderer renderer { get { return owner.GetComponent<Renderer>(); } }
		public AudioSource audio { get { return owner.GetComponent<AudioSource>(); } }

		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return owner.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return owner.GetComponentsInChildren<T>(); }
		public void SendMessage(string methodName) { owner.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }

		internal override void DestroyNow()
		{
			destroyed = true;
			owner.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: changing it sends no OnEnable or OnDisable, unlike Unity's enabled
		/// property, though the host skips disabled scripts for Start, Update, LateUpdate and
		/// OnGUI.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
	}

	/// <summary>
	/// Copies a hierarchy for Instantiate: every component; public fields of scripts, all fields of
	/// the stand-in's own components; references into the copied hierarchy point at the copies.
	/// </summary>
	static class Cloner
	{
		public static GameObject Clone(GameObject source)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = CopyObjects(source, null, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
			return clone;
		}

		static GameObject CopyObjects(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.active = source.active;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.rotation = source.transform.rotation;
			copy.transform.position = source.transform.position;
			if (parent != null) copy.transform.parent = parent;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.owner = copy;
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children)
				CopyObjects(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
			{
				bool own = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!own && !f.IsPublic) continue;
					if (f.Name == "awoken" || f.Name == "started") continue;
					f.SetValue(to, CopyValue(f.GetValue(from), map));
				}
			}
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value == null) return null;
			if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (value is Material m) return m.Copy();
			if (value is Array a)
			{
				Array copy = (Array)a.Clone();
				if (a.Rank == 1 && !a.GetType().GetElementType().IsPrimitive)
					for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map), i);
				return copy;
			}
			Type type = value.GetType();
			// Lists and other collections fall through to the final return, so the clone shares
			// the original's instance; Unity's Instantiate gives a serialized List its own copy.
			if (type.IsClass && type != typeof(string) && type.IsDefined(typeof(SerializableAttribute), false) && !(value is Delegate) && !(value is IEnumerable))
			{
				object copy = Activator.CreateInstance(type);
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
					f.SetValue(copy, CopyValue(f.GetValue(value), map));
				return copy;
			}
			return value;
		}
	}
}
