// Stand-in for Unity's player loop and scene loading: SceneManager (the host's scene registry and Frame), Application, Time, Input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Object> doomed = new List<Object>();
		internal static List<string> names = new List<string>();
		internal static string pending;
		static Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static List<Call> invokes = new List<Call>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static long frames;
		static bool killed;

		class Call { public MonoBehaviour target; public string name; public MethodInfo method; public double due; public bool dead; }

		// The build index is the registration order; registering a name again replaces its builder.
		public static void Register(string name, Action build)
		{
			if (!builders.ContainsKey(name)) names.Add(name);
			builders[name] = build;
		}

		// One frame: start what is pending, Update, due Invokes, fades, time, keys, destroys, then a pending load.
		public static void Frame()
		{
			int n = behaviours.Count;
			for (int i = 0; i < n; i++)
			{
				var m = behaviours[i];
				if (m._awake || m.destroyed || !m.enabled || !m.gameObject.activeInHierarchy) continue;
				// OnEnable runs here, just before Start, on the first frame after the behaviour
				// was added; Unity runs OnEnable as soon as an active component is added, and
				// Awake is never called here.
				m._awake = m._on = true;
				m._enable?.Invoke();
				m._start?.Invoke();
			}
			for (int i = 0; i < n; i++) { var m = behaviours[i]; if (m._on) m._update?.Invoke(); }
			if (invokes.Count > 0)
			{
				Predicate<Call> due = c => c.due <= frames + 1e-3;
				var now = invokes.FindAll(due).OrderBy(c => c.due).ToList();
				invokes.RemoveAll(due);
				foreach (var c in now)
					if (!c.dead && !c.target.destroyed) c.method.Invoke(c.target, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
			CanvasRenderer.Advance(Time.deltaTime);
			++frames;
			Input.EndFrame();
			while (doomed.Count > 0)
			{
				var d = doomed.ToArray();
				doomed.Clear();
				foreach (var o in d) Kill(o);
			}
			if (killed) { killed = false; objects.RemoveAll(g => g.destroyed); behaviours.RemoveAll(m => m.destroyed); }
			if (pending != null)
			{
				string name = pending;
				pending = null;
				Wipe();
				Application.loadedLevel = names.IndexOf(name);
				Application.loadedLevelName = name;
				Console.WriteLine("[escena] " + name);
				builders[name]();
			}
		}

		// Destroys every object, forgets a pending load and the keys' state.
		public static void Clear()
		{
			Wipe();
			pending = null;
			Input.ReleaseAll();
			Input.EndFrame();
		}

		static void Wipe()
		{
			foreach (var g in objects.ToArray()) foreach (var c in g.components.ToArray()) Off(c);
			foreach (var g in objects) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; }
			objects.Clear(); behaviours.Clear(); doomed.Clear(); invokes.Clear(); CanvasRenderer.fading.Clear();
		}

		internal static bool Has(string name) => builders.ContainsKey(name);

		static void Off(Component c)
		{
			if (c is MonoBehaviour m && m._on) { m._on = false; m._disable?.Invoke(); }
		}

		internal static void Kill(Object o)
		{
			// Destroying a Transform is silently ignored here; Unity refuses it with an error.
			if (o.destroyed || o is Transform) return;
			killed = true;
			if (o is GameObject g) { g.transform.parent_?.children.Remove(g.transform); KillTree(g); }
			else if (o is Component c) { Off(c); c.gameObject.components.Remove(c); c.destroyed = true; }
			else o.destroyed = true;
		}

		static void KillTree(GameObject g)
		{
			for (int i = 0; i < g.components.Count; i++) Off(g.components[i]);
			var ch = g.transform.children;
			for (int i = 0; i < ch.Count; i++) KillTree(ch[i].gameObject);
			foreach (var c in g.components) c.destroyed = true;
			g.destroyed = true;
		}

		// A method by name, any access, searched up to MonoBehaviour; cached per type.
		static MethodInfo Find(Type t, string name)
		{
			if (methods.TryGetValue((t, name), out var m)) return m;
			for (var b = t; m == null && b != null && b != typeof(MonoBehaviour); b = b.BaseType)
				m = b.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			return methods[(t, name)] = m;
		}

		static Action Bind(MonoBehaviour m, string name)
		{
			var mi = Find(m.GetType(), name);
			return mi == null || mi.ReturnType != typeof(void) ? null : (Action)Delegate.CreateDelegate(typeof(Action), m, mi);
		}

		internal static void Add(MonoBehaviour m)
		{
			m._awake = m._on = false;
			m._start = Bind(m, "Start"); m._update = Bind(m, "Update");
			m._enable = Bind(m, "OnEnable"); m._disable = Bind(m, "OnDisable");
			behaviours.Add(m);
		}

		internal static void Schedule(MonoBehaviour m, string name, float delay)
		{
			var mi = Find(m.GetType(), name);
			if (mi == null) Console.WriteLine($"Trying to Invoke method: {m.GetType().Name}.{name} couldn't be called.");
			else invokes.Add(new Call { target = m, name = name, method = mi, due = frames + delay * 30.0 });
		}

		internal static void Cancel(MonoBehaviour m, string name)
		{
			foreach (var c in invokes) if (ReferenceEquals(c.target, m) && (name == null || c.name == name)) c.dead = true;
			invokes.RemoveAll(c => c.dead);
		}
	}
}

namespace UnityEngine
{
	using UnityEngine.SceneManagement;

	public static class Time
	{
		/// <summary>
		/// A fixed 1/30 second every frame, unlike Unity, where it is the measured length of the
		/// last frame.
		/// </summary>
		public static float deltaTime => 1f / 30;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get; internal set; } = "";
		public static bool quitRequested;
		public static readonly List<string> openedURLs = new List<string>();

		// Loads at the end of the frame.
		public static void LoadLevel(string name)
		{
			// An unknown scene throws here; Unity logs an error and loads nothing.
			if (!SceneManager.Has(name)) throw new ArgumentException($"Scene '{name}' is not registered");
			SceneManager.pending = name;
		}
		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= SceneManager.names.Count) throw new ArgumentOutOfRangeException(nameof(index), $"No scene with build index {index}");
			SceneManager.pending = SceneManager.names[index];
		}
		public static void Quit()
		{
			// Only sets quitRequested and saves the prefs; the process keeps running, whereas
			// Unity's player exits.
			quitRequested = true;
			PlayerPrefs.Save();
			Console.WriteLine("[salir] Application.Quit");
		}
		public static void OpenURL(string url)
		{
			openedURLs.Add(url);
			Console.WriteLine("[url] " + url);
		}
	}

	public enum KeyCode { None = 0, Return = 13, Escape = 27, Space = 32, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276 }

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) => held.Contains(key);
		// Up holds for the first frame run after the host released the key.
		public static bool GetKeyUp(KeyCode key) => up.Contains(key);
		/// <summary>
		/// Gives -1, 0 or 1 at once from the arrow keys alone; Unity's default axes ramp by
		/// sensitivity and gravity.
		/// </summary>
		public static float GetAxis(string axisName) => axisName switch
		{
			"Horizontal" => (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0),
			"Vertical" => (GetKey(KeyCode.UpArrow) ? 1 : 0) - (GetKey(KeyCode.DownArrow) ? 1 : 0),
			_ => throw new ArgumentException($"Input Axis {axisName} is not setup."),
		};

		public static void PressKey(KeyCode key) { if (held.Add(key)) down.Add(key); }
		public static void ReleaseKey(KeyCode key) { if (held.Remove(key)) up.Add(key); }
		public static void ReleaseAll() { foreach (var k in held.ToArray()) ReleaseKey(k); }
		internal static void EndFrame() { down.Clear(); up.Clear(); }
	}
}
