// Stand-in of the Unity engine (namespace UnityEngine), not the engine itself: input, time, screen,
// application, preferences, log, random numbers, sound and text, as the game's scripts call them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>The host sets the pointer and the buttons, and releases keys.</summary>
	public static class Input
	{
		static readonly bool[] buttons = new bool[3];
		static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> releasedThisFrame = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; set; }

		public static bool GetMouseButton(int button) { return buttons[button]; }

		public static void SetMouseButton(int button, bool down) { buttons[button] = down; }

		/// <summary>True during the frame after the host released the key.</summary>
		public static bool GetKeyUp(KeyCode key) { return releasedThisFrame.Contains(key); }

		public static void ReleaseKey(KeyCode key) { released.Add(key); }

		internal static void BeginFrame()
		{
			releasedThisFrame.UnionWith(released);
			released.Clear();
		}

		internal static void EndFrame() { releasedThisFrame.Clear(); }

		internal static void Clear()
		{
			Array.Clear(buttons, 0, buttons.Length);
			released.Clear();
			releasedThisFrame.Clear();
			mousePosition = Vector3.zero;
		}
	}

	/// <summary>Each frame lasts a fixed 0.02 s of game time.</summary>
	public static class Time
	{
		public static float deltaTime { get { return 0.02f; } }
		public static float time { get { return Engine.frame * deltaTime; } }
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	public static class Application
	{
		public static RuntimePlatform platform { get; set; }
		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>The level is loaded at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }

		/// <summary>Counted in Engine.QuitRequests for the host.</summary>
		public static void Quit() { Engine.QuitRequests++; }
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { ints[key] = value; }

		public static void DeleteAll() { ints.Clear(); }
	}

	/// <summary>Writes to standard output and keeps each line in Engine.Log.</summary>
	public static class Debug
	{
		public static void Log(object message)
		{
			string line = Convert.ToString(message);
			Console.WriteLine(line);
			Engine.Log.Add(line);
		}

		internal static void LogException(Exception e) { Log(e.ToString()); }
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		/// <summary>From min up to max, max left out.</summary>
		public static int Range(int min, int max) { return generator.Next(min, max); }

		/// <summary>From min to max, both ends in.</summary>
		public static float Range(float min, float max)
		{
			return min + (max - min) * generator.Next(int.MaxValue) / (int.MaxValue - 1f);
		}
	}

	/// <summary>No sound is made: playing is a state the host can read.</summary>
	public class AudioSource : Behaviour
	{
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }

		public void Stop() { isPlaying = false; }
	}

	public class TextMesh : Component
	{
		public string text;
	}
}
