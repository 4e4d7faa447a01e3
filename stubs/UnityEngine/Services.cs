// Stand-in for Unity's static services (Application, PlayerPrefs, Resources, Time, Input, Screen,
// Random, Debug) as the player would give them, driven by Engine. PlayerPrefs live in memory and
// Resources.Load gives blank placeholder sprites: no art ships with the scripts.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public enum KeyCode { A, D, S, Y }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	public static class Application
	{
		public static string loadedLevelName { get { return Engine.levelName; } }
		public static RuntimePlatform platform { get { return Engine.Platform; } }

		/// <summary>Queued for the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.QueueLoad(name, new AsyncOperation()); }

		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			Engine.QueueLoad(name, op);
			return op;
		}

		public static void OpenURL(string url) { Engine.Report("open URL " + url); }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static int GetInt(string key) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static string GetString(string key) { object v; return prefs.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public class Sprite : Object { }

	public static class Resources
	{
		/// <summary>
		/// Any path gives a fresh sprite named after that path, where Unity returns null for a path
		/// with no asset; a T other than Sprite gives null here.
		/// </summary>
		public static T Load<T>(string path) where T : Object { return new Sprite { name = path } as T; }
	}

	public static class Time
	{
		public static float time { get { return (float)Engine.now; } }
		public static float deltaTime { get; internal set; }
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; set; }
		public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
	}

	public static class Screen
	{
		public static int width { get; set; } = 720;
		public static int height { get; set; } = 1280;
	}

	public static class Random
	{
		internal static System.Random rng = new System.Random();
		/// <summary>max is excluded.</summary>
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		/// <summary>
		/// max never comes out here, while Unity's float Range can return max itself.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Out.WriteLine(message); }
	}
}
