// Stand-in for the Unity engine (namespace UnityEngine), which does not run here: only the members
// that src/, the example and the tests call, behaving as the engine does where the scripts rest on it.
// Host is not engine API: it is the host's part (the scenes it registers, and the player loop).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;
		internal virtual bool Destroyed => destroyed;
		public static implicit operator bool(Object o) => o != null && !o.Destroyed;
		internal Object Clone() => (Object)MemberwiseClone();

		/// <summary>Copies a GameObject with its children and components; the copy's references to
		/// its own parts point into the copy.</summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			bool loading = Host.loading;
			Host.loading = true;
			var map = new Dictionary<Object, Object>();
			// Only a GameObject original can be copied here, whereas Unity also instantiates
			// components and assets. Each component is copied by MemberwiseClone with all its
			// fields, private ones too, while Unity carries over only serialized fields.
			GameObject copy = (original as GameObject).Copy(null, map);
			copy.name += "(Clone)";
			foreach (MonoBehaviour c in map.Values.OfType<MonoBehaviour>())
				for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(c, Map(f.GetValue(c), map));
			Host.loading = loading;
			copy.Wake();
			return copy as T;
		}

		static object Map(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object copy))
				return copy;
			if (value is Object[] array) {
				array = (Object[])array.Clone();
				for (int i = 0; i < array.Length; i++)
					array[i] = (Object)Map(array[i], map);
				return array;
			}
			return value;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		/// <summary>Finds an active object by name.</summary>
		public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		public void SetActive(bool value)
		{
			activeSelf = value;
			Wake();
		}

		public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

		Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour m) {
				Host.behaviours.Add(m);
				if (activeInHierarchy && !Host.loading)
					Host.Wake(m);
			}
			return c;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>() where T : Component => Tree().SelectMany(g => g.components.OfType<T>()).ToArray();
		public void SendMessage(string methodName, object value = null) => Host.Send(new[] { this }, methodName, value);
		public void BroadcastMessage(string methodName, object value = null) => Host.Send(Tree(), methodName, value);

		/// <summary>This object and its children that are active in the hierarchy.</summary>
		IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.Where(c => c.gameObject.activeInHierarchy).SelectMany(c => c.gameObject.Tree()));

		/// <summary>Runs Awake, once, on the behaviours of this object and its children once they are active.</summary>
		internal void Wake()
		{
			if (!activeInHierarchy || Host.loading)
				return;
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToArray())
				Host.Wake(m);
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Wake();
		}

		internal GameObject Copy(Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(name) { activeSelf = activeSelf };
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.SetParent(parent);
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components.Where(c => !(c is Transform))) {
				Component k = (Component)c.Clone();
				if (k is MonoBehaviour m)
					m.awoken = m.started = false;
				map[c] = copy.Attach(k);
			}
			foreach (Transform child in transform.children)
				child.gameObject.Copy(copy.transform, map);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		internal override bool Destroyed => gameObject.destroyed;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public T[] GetComponentsInChildren<T>() where T : Component => gameObject.GetComponentsInChildren<T>();
		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
		public void BroadcastMessage(string methodName, object value = null) => gameObject.BroadcastMessage(methodName, value);
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		/// <summary>
		/// Position and rotation are plain world values with no link to the parent, so moving a
		/// parent leaves its children in place. Rotation starts at all zeros, not at identity as in
		/// Unity.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent { get; private set; }
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public void SetParent(Transform p)
		{
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

		/// <summary>Calls the method after time, then every repeatRate, in scaled time.</summary>
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Host.invokes.Add(new Host.Pending { target = this, method = methodName, at = Time.time + time, rate = repeatRate });

		/// <summary>
		/// Runs the routine to its first yield now, then resumes it once a frame whatever it
		/// yielded, so a WaitForSeconds wait is not honoured as in Unity; no Coroutine is returned.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				Host.routines.Add((this, routine));
		}
	}

	/// <summary>Not engine API: the host's part. It registers the scenes that Application.LoadLevel
	/// builds, and runs the player loop.</summary>
	public static class Host
	{
		public const float FrameTime = 0.02f;
		public static readonly List<(string name, Action build)> Scenes = new List<(string, Action)>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
		internal static bool loading;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal class Pending
		{
			public MonoBehaviour target;
			public string method;
			public float at, rate;
		}

		/// <summary>Runs the player loop for the given time, unscaled, a frame each FrameTime.</summary>
		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
				Frame();
		}

		static void Frame()
		{
			MonoBehaviour[] live = behaviours.Where(Live).ToArray();
			foreach (MonoBehaviour b in live.Where(b => !b.started && Live(b))) {
				b.started = true;
				Call(b, "Start", null);
			}
			foreach (MonoBehaviour b in live.Where(b => b.started && Live(b)))
				Call(b, "Update", null);
			foreach (Pending p in invokes.ToArray().Where(p => p.at <= Time.time && p.target)) {
				if (p.rate > 0)
					p.at += p.rate;
				else
					invokes.Remove(p);
				Call(p.target, p.method, null);
			}
			foreach (var r in routines.ToArray().Where(r => r.owner))
				if (!r.routine.MoveNext())
					routines.Remove(r);
			foreach (MonoBehaviour b in live.Where(b => b.started && Live(b)))
				Call(b, "LateUpdate", null);
			Time.time += Time.deltaTime;
		}

		static bool Live(MonoBehaviour b) => b && b.enabled && b.gameObject.activeInHierarchy;

		internal static void Wake(MonoBehaviour m)
		{
			if (!m.awoken) {
				m.awoken = true;
				Call(m, "Awake", null);
			}
		}

		/// <summary>Calls a method, public or private, by name; false where the behaviour has none.</summary>
		static bool Call(MonoBehaviour b, string name, object value)
		{
			Type type = b.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo m))
				methods[(type, name)] = m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(x => x.Name == name);
			if (m == null)
				return false;
			m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
			return true;
		}

		internal static void Send(IEnumerable<GameObject> targets, string name, object value)
		{
			bool received = false;
			foreach (GameObject g in targets.ToArray())
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
					received |= Call(b, name, value);
			if (!received)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		/// <summary>
		/// The scene switch happens inside the call, while Unity's level load completes in the next
		/// frame. Code after LoadLevel already sees the new scene, and the old objects are ended at
		/// once.
		/// </summary>
		internal static void Load(string name)
		{
			foreach (GameObject o in objects)
				o.destroyed = true;
			objects.Clear();
			behaviours.Clear();
			invokes.Clear();
			routines.Clear();
			Application.loadedLevelName = name;
			Application.loadedLevel = Scenes.FindIndex(s => s.name == name);
			loading = true;
			if (Application.loadedLevel >= 0)
				Scenes[Application.loadedLevel].build();
			loading = false;
			foreach (MonoBehaviour b in behaviours.ToArray().Where(b => b.gameObject.activeInHierarchy))
				Wake(b);
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }
		/// <summary>Ends every object of the loaded scene and builds the named one.</summary>
		public static void LoadLevel(string name) => Host.Load(name);
		public static void LoadLevel(int index) => Host.Load(Host.Scenes[index].name);
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time { get; internal set; }
		public static float deltaTime => Host.FrameTime * timeScale;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		/// <summary>
		/// Holds only ints, kept in memory for the run; Unity's PlayerPrefs also holds floats and
		/// strings and keeps them on disk.
		/// </summary>
		public static int GetInt(string key) => ints.TryGetValue(key, out int v) ? v : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
		public static bool HasKey(string key) => ints.ContainsKey(key);
		public static void DeleteAll() => ints.Clear();
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
		public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
	}

	public static class Mathf
	{
		public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
	}

	public struct Quaternion
	{
		public float x, y, z, w;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
		public static Color red => new Color(1, 0, 0);
		public static Color yellow => new Color(1, 0.92f, 0.016f);
		public static Color white => new Color(1, 1, 1);
	}

	public class Sprite : Object { }
	/// <summary>
	/// velocity is a plain field: no physics moves the body or raises trigger messages, both of
	/// which Unity's physics would do.
	/// </summary>
	public class Rigidbody : Component { public Vector3 velocity; }
	public class Collider : Component { }

	public class AudioSource : Behaviour
	{
		public float pitch = 1, volume = 1;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}
}
