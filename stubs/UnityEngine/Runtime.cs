// Stand-in for Unity's runtime services that the scripts call: Time, PlayerPrefs (kept in a plain
// file), Input (fed by the host), Application, Debug, Handheld, Random, coroutine yields and the
// serialization attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }

		internal static void Advance(float unscaled)
		{
			unscaledTime += unscaled;
			deltaTime = unscaled * timeScale;
			time += deltaTime;
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		static string path;

		/// <summary>Reads the prefs file, one "key=value" a line; the host names it.</summary>
		public static void Load(string file)
		{
			path = file;
			values.Clear();
			if (!File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file)) {
				int eq = line.LastIndexOf('=');
				if (eq > 0 && int.TryParse(line.Substring(eq + 1), out int v)) values[line.Substring(0, eq)] = v;
			}
		}

		public static int GetInt(string key, int defaultValue)
		{
			return values.TryGetValue(key, out int v) ? v : defaultValue;
		}
		public static void SetInt(string key, int value) { values[key] = value; }

		public static void Save()
		{
			if (path == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> kv in values) lines.Add(kv.Key + "=" + kv.Value);
			File.WriteAllLines(path, lines);
		}
	}

	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static Touch? touch;

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static int touchCount { get { return touch.HasValue ? 1 : 0; } }
		public static Touch GetTouch(int index) { return touch.Value; }
		public static Vector3 mousePosition { get; private set; }

		/// <summary>Host: a key goes down for the coming frame.</summary>
		public static void PressKey(KeyCode key) { keysDown.Add(key); }
		/// <summary>Host: the first finger's state for the coming frame; the mouse follows it.</summary>
		public static void SetTouch(TouchPhase phase, Vector2 position)
		{
			touch = new Touch { phase = phase, position = position };
			mousePosition = position;
		}

		internal static void EndFrame()
		{
			keysDown.Clear();
			touch = null;
		}
	}

	public enum SystemLanguage { English, Korean, Japanese }

	public static class Application
	{
		/// <summary>From the LANG environment variable, as the device's language.</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
				if (lang.StartsWith("ko")) return SystemLanguage.Korean;
				if (lang.StartsWith("ja")) return SystemLanguage.Japanese;
				return SystemLanguage.English;
			}
		}

		public static void Quit() { Engine.Quit(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.log(message.ToString()); }
		public static void LogError(object message) { Engine.log("Error: " + message); }
	}

	public static class Handheld
	{
		/// <summary>Prints it, as a device would make it felt.</summary>
		public static void Vibrate() { Engine.log("vibrate"); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static void InitState(int seed) { random = new System.Random(seed); }
		/// <summary>The upper bound is excluded.</summary>
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
		/// <summary>Either order of bounds.</summary>
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float waitLeft;
		internal bool done;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}
}
