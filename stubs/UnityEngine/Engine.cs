// Stand-in for the Unity engine: time, input, screen, application, saved data, resources and the web.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum KeyCode { Backspace = 8, Escape = 27 }
	public enum TouchPhase { Began }
	public enum ScreenOrientation { Portrait = 1 }
	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork = 2 }
	public enum SystemLanguage { Arabic = 1, English = 10, French = 14, German = 15, Indonesian = 20, Italian = 21, Portuguese = 28, Spanish = 34, Turkish = 37 }

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public struct Touch
	{
		public TouchPhase phase { get; set; }
	}

	/// <summary>Fed by the host for one frame at a time.</summary>
	public static class Input
	{
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static readonly List<Touch> touchList = new List<Touch>();
		internal static bool down, up;

		public static Vector3 mousePosition { get; internal set; }
		public static int touchCount => touchList.Count;
		public static Touch[] touches => touchList.ToArray();
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
	}

	public static class Screen
	{
		public static int width { get; set; } = 720;
		public static int height { get; set; } = 1280;
		public static ScreenOrientation orientation { get; set; }
	}

	public class AsyncOperation { }

	/// <summary>The device's language and connection are set by the host.</summary>
	public static class Application
	{
		public static int targetFrameRate { get; set; }
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.NotReachable;
		public static int loadedLevel => 0;

		/// <summary>The scene is destroyed at the end of the frame and built again.</summary>
		public static void LoadLevel(int index) => Host.levelToLoad = index;

		public static AsyncOperation LoadLevelAsync(int index)
		{
			LoadLevel(index);
			return new AsyncOperation();
		}
	}

	/// <summary>Kept in memory; the host may keep them in a file between starts.</summary>
	public static class PlayerPrefs
	{
		public static readonly SortedDictionary<string, object> all = new SortedDictionary<string, object>();

		public static int GetInt(string key) => all.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static string GetString(string key) => all.TryGetValue(key, out object v) && v is string s ? s : "";
		public static void SetInt(string key, int value) => all[key] = value;
		public static void SetFloat(string key, float value) => all[key] = value;
		public static void SetString(string key, string value) => all[key] = value;
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class Sprite : Object { }

	/// <summary>Reads what the build copied from the game's Resources folder.</summary>
	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (systemTypeInstance == typeof(TextAsset))
			{
				foreach (string ext in new[] { ".xml", ".txt" })
				{
					if (File.Exists(file + ext)) return new TextAsset { name = path, text = File.ReadAllText(file + ext) };
				}
			}
			if (systemTypeInstance == typeof(Sprite) && File.Exists(file + ".png")) return new Sprite { name = path };
			return null;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>Sends nothing: fails as a request does when the device reports no connection.</summary>
	public class WWW : IDisposable
	{
		public WWW(string url)
		{
			if (Application.internetReachability == NetworkReachability.NotReachable) error = "Cannot resolve destination host: " + url;
		}

		public string error { get; }

		/// <summary>No request was sent, so there is nothing to release.</summary>
		public void Dispose() { }
	}
}
