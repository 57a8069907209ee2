// Stand-in for UnityEngine's core objects: Object, GameObject, Component, Behaviour, MonoBehaviour.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		string _name;
		internal bool destroyed;
		public virtual string name { get => _name; set => _name = value; }

		// A destroyed object compares equal to null, as in Unity.
		static bool Alive(Object o) => o is not null && !o.destroyed;
		public static implicit operator bool(Object o) => Alive(o);
		public static bool operator ==(Object a, Object b) => a is null ? !Alive(b) : b is null ? !Alive(a) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => this == (o as Object);
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>
		/// Runs at the end of the frame and calls only OnDisable; Unity would also call OnDestroy
		/// on each destroyed behaviour.
		/// </summary>
		public static void Destroy(Object o) { if (o is not null) SceneManager.doomed.Add(o); }
		public static void DestroyImmediate(Object o) { if (o is not null) SceneManager.Kill(o); }

		public static Object Instantiate(Object o)
		{
			if (o is Component k) return ((GameObject)Instantiate(k.gameObject)).components[k.gameObject.components.IndexOf(k)];
			if (o is not GameObject g) return (Object)o.MemberwiseClone();
			var c = Clone(g, null);
			c.name = g.name + "(Clone)";
			c.transform.localPosition = g.transform.position;
			c.transform.localRotation = g.transform.rotation;
			return c;
		}

		static GameObject Clone(GameObject g, Transform parent)
		{
			var c = (GameObject)g.MemberwiseClone();
			c.components = new List<Component>();
			SceneManager.objects.Add(c);
			foreach (var k in g.components)
			{
				// MemberwiseClone is shallow, so the clone shares lists and other reference fields
				// with the original, where Unity's Instantiate gives it copies of its serialized
				// fields.
				var n = (Component)k.MemberwiseClone();
				n.gameObject = c;
				c.components.Add(n);
				if (n is Transform t) { c.transform = t; t.children = new List<Transform>(); t.parent_ = parent; parent?.children.Add(t); }
				else if (n is MonoBehaviour m) SceneManager.Add(m);
			}
			foreach (var ch in g.transform.children) Clone(ch.gameObject, c.transform);
			return c;
		}

		public static T[] FindObjectsOfType<T>() where T : Object =>
			GameObject.Active().SelectMany(g => g is T t ? new[] { t } : g.GetComponents<T>()).ToArray();
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public Transform transform { get; internal set; }
		public string tag { get; set; } = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent_ is null || transform.parent_.gameObject.activeInHierarchy);
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			SceneManager.objects.Add(this);
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			activeSelf = value;
			Sync(activeInHierarchy);
		}

		// Runs OnEnable/OnDisable on the awake behaviours of this subtree whose state changed.
		internal void Sync(bool active)
		{
			for (int i = 0; i < components.Count; i++) if (components[i] is MonoBehaviour m) m.Sync(active);
			var ch = transform.children;
			for (int i = 0; i < ch.Count; i++) ch[i].gameObject.Sync(active && ch[i].gameObject.activeSelf);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			if (c is MonoBehaviour m) SceneManager.Add(m);
			return c;
		}

		public T GetComponent<T>() { foreach (var c in components) if (c is T t) return t; return default; }
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>()
		{
			var r = new List<T>();
			if (activeInHierarchy) Collect(r);
			return r.ToArray();
		}
		void Collect<T>(List<T> r)
		{
			r.AddRange(components.OfType<T>());
			foreach (var ch in transform.children) if (ch.gameObject.activeSelf) ch.gameObject.Collect(r);
		}

		internal static IEnumerable<GameObject> Active() => SceneManager.objects.Where(g => !g.destroyed && g.activeInHierarchy);
		/// <summary>
		/// A tag that is not defined gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Active().FirstOrDefault(g => g.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Active().Where(g => g.tag == tag).ToArray();
		/// <summary>
		/// Matches the whole name only; Unity's Find also takes a path of names split by slashes.
		/// </summary>
		public static GameObject Find(string name) => Active().FirstOrDefault(g => g.name == name);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() => gameObject.GetComponents<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled
		{
			get => _enabled;
			set { if (_enabled == value) return; _enabled = value; if (this is MonoBehaviour m && m._awake) m.Sync(gameObject.activeInHierarchy); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		// _awake: the loop has started it; _on: its OnEnable ran last (enabled and active).
		internal bool _awake, _on;
		internal System.Action _start, _update, _enable, _disable;

		internal void Sync(bool active)
		{
			bool now = _awake && !destroyed && enabled && active;
			if (now == _on) return;
			_on = now;
			(now ? _enable : _disable)?.Invoke();
		}

		public void Invoke(string methodName, float time) => SceneManager.Schedule(this, methodName, time);
		public void CancelInvoke(string methodName) => SceneManager.Cancel(this, methodName);
	}

	[System.AttributeUsage(System.AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : System.Attribute { }
}
