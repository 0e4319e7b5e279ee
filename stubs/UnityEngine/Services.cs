// Stand-in for the game engine's static services: time, input, saved preferences, logging, the
// application, the screen and resources.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Static services the scripts call: input and time read what the host sets, PlayerPrefs keeps
	/// tab-separated lines, and Debug.LogError also counts errors in Engine.ErrorCount.
	/// </summary>
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime = Engine.FrameTime;
	}

	public static class Input
	{
		internal static readonly HashSet<string> pressed = new HashSet<string>();
		static readonly HashSet<string> down = new HashSet<string>();
		internal static float horizontal;
		public static Vector3 acceleration { get; internal set; }
		public static int touchCount { get; internal set; }

		internal static void Reset()
		{
			pressed.Clear(); down.Clear();
			horizontal = 0; acceleration = Vector3.zero; touchCount = 0;
		}

		/// <summary>A key pressed by the host is down during the one frame that follows.</summary>
		internal static void NewFrame()
		{
			down.Clear();
			down.UnionWith(pressed);
			pressed.Clear();
		}

		public static bool GetKeyDown(string name) => down.Contains(name);

		/// <summary>
		/// Any other axis name gives 0, where Unity throws for an axis not set up in its input
		/// manager.
		/// </summary>
		public static float GetAxis(string axisName) => axisName == "Horizontal" ? horizontal : 0;
	}

	/// <summary>In memory, written through to a file when the host names one.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;

		internal static void UseFile(string path)
		{
			values.Clear();
			file = path;
			if (path == null || !File.Exists(path)) return;
			foreach (var line in File.ReadAllLines(path))
			{
				int tab = line.LastIndexOf('\t');
				if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
			}
		}

		static void Set(string key, string value)
		{
			values[key] = value;
			if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value));
		}

		public static int GetInt(string key) => values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : 0;
		public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));

		public static float GetFloat(string key) =>
			values.TryGetValue(key, out var v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : 0;

		public static void SetFloat(string key, float value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
		public static bool HasKey(string key) => values.ContainsKey(key);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);

		public static void LogError(object message)
		{
			Engine.ErrorCount++;
			Console.WriteLine("Error: " + message);
		}
	}

	public static class Application
	{
		public static void Quit() => Engine.QuitRequested = true;

		/// <summary>No browser here: the address is logged.</summary>
		public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class Resources
	{
		public static Object Load(string path) => Engine.resources.TryGetValue(path, out var o) ? o : null;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Coroutine
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute
	{
	}
}
