// Stand-in for UnityEngine's small services and components: Debug, PlayerPrefs, Screen, audio, Camera, Animator, ParticleSystem, Sprite, CanvasRenderer.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	// In memory; with filePath set, it is read from that file (one "key=i:5" or "key=f:0.5" a line) and Save writes it.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		static string path;
		public static string filePath
		{
			get => path;
			set
			{
				path = value;
				if (value == null) return;
				prefs.Clear();
				if (!File.Exists(value)) return;
				foreach (var line in File.ReadAllLines(value))
				{
					int e = line.LastIndexOf('=');
					if (e < 0 || line.Length < e + 3) continue;
					string key = line[..e], v = line[(e + 3)..];
					if (line[e + 1] == 'i') prefs[key] = int.Parse(v, CultureInfo.InvariantCulture);
					else if (line[e + 1] == 'f') prefs[key] = float.Parse(v, CultureInfo.InvariantCulture);
				}
			}
		}
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0) => prefs.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetFloat(string key, float value) => prefs[key] = value;
		public static void DeleteAll() => prefs.Clear();
		public static void Save()
		{
			if (path != null)
				File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + (p.Value is int ? "i:" : "f:") + ((IFormattable)p.Value).ToString(null, CultureInfo.InvariantCulture)));
		}
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

	public static class Screen
	{
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1;
	}

	public class AudioClip : Object { }
	public class Sprite : Object { }
	public class Camera : Behaviour { }

	// Plays nothing; it keeps what it was told to play.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public AudioClip lastOneShot;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Stays true until Stop, even for a non-looping clip; Unity clears isPlaying when the clip
		/// ends.
		/// </summary>
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) => lastOneShot = clip;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public float speed = 1;
		public void SetFloat(string name, float value) => floats[name] = value;
		public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0;
		/// <summary>
		/// Does nothing here; Unity's Animator moves to the named state.
		/// </summary>
		public void Play(string stateName) { }
	}

	public class ParticleSystem : Component
	{
		/// <summary>
		/// Does nothing here; Unity's ParticleSystem stops emitting.
		/// </summary>
		public void Stop() { }
	}

	// Holds a UI graphic's alpha; CrossFadeAlpha fades are advanced by the frame loop, enabled or not.
	public class CanvasRenderer : Component
	{
		internal static readonly List<CanvasRenderer> fading = new List<CanvasRenderer>();
		float alpha = 1, from, to, duration, elapsed;
		public float GetAlpha() => alpha;

		internal void Fade(float target, float seconds)
		{
			fading.Remove(this);
			if (seconds <= 0 || target == alpha) { alpha = target; return; }
			from = alpha; to = target; duration = seconds; elapsed = 0;
			fading.Add(this);
		}

		internal static void Advance(float dt)
		{
			for (int i = fading.Count - 1; i >= 0; i--)
			{
				var r = fading[i];
				r.elapsed += dt;
				bool done = r.destroyed || r.elapsed >= r.duration - 1e-4f;
				r.alpha = done ? r.to : r.from + (r.to - r.from) * r.elapsed / r.duration;
				if (done) fading.RemoveAt(i);
			}
		}
	}
}
