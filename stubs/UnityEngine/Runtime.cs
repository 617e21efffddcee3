// Stand-in for the Unity engine's (UnityEngine) input, time, levels, saved preferences and log, with
// only the members that the game's scripts, the example and the tests call. The host sets each
// frame's keys, axes and mouse buttons; they are cleared after the frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None,
		Return,
		R,
		UpArrow,
		DownArrow,
		RightArrow,
		LeftArrow,
		Joystick1Button0,
		Joystick1Button3,
		Joystick1Button9
	}

	public static class Input
	{
		public static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
		public static readonly HashSet<int> MouseButtonsDown = new HashSet<int>();
		public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();

		public static bool GetKeyDown(KeyCode key)
		{
			return KeysDown.Contains(key);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return MouseButtonsDown.Contains(button);
		}

		/// <summary>
		/// As in Unity's default input settings, the arrow keys drive "Horizontal" and "Vertical".
		/// </summary>
		public static float GetAxis(string axisName)
		{
			float value;
			Axes.TryGetValue(axisName, out value);
			if (axisName == "Horizontal")
				value += Key(KeyCode.RightArrow) - Key(KeyCode.LeftArrow);
			if (axisName == "Vertical")
				value += Key(KeyCode.UpArrow) - Key(KeyCode.DownArrow);
			return value;
		}

		static float Key(KeyCode key)
		{
			return KeysDown.Contains(key) ? 1 : 0;
		}

		internal static void Clear()
		{
			KeysDown.Clear();
			MouseButtonsDown.Clear();
			Axes.Clear();
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Application
	{
		/// <summary>
		/// The builder of each scene, registered by the host.
		/// </summary>
		public static readonly Dictionary<string, Action> Levels = new Dictionary<string, Action>();
		internal static string pendingLevel;
		public static int targetFrameRate = -1;
		public static string loadedLevelName = string.Empty;

		/// <summary>
		/// At the end of the frame every scene object is destroyed and the named scene is built.
		/// </summary>
		public static void LoadLevel(string name)
		{
			pendingLevel = name;
		}
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue)
		{
			object value;
			return values.TryGetValue(key, out value) ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static string GetString(string key, string defaultValue)
		{
			object value;
			return values.TryGetValue(key, out value) ? (string)value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}
}
