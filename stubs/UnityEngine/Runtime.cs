// Stand-in for Unity's Time, Screen, Application, Debug, Resources and PlayerPrefs (the engine is not available here).
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		internal static int frame;
		internal static float delta = 1f / 60f, scale = 1f;

		/// <summary>
		/// Each frame advances by timeScale/60 seconds here, unlike Unity, where deltaTime follows
		/// the real frame time.
		/// </summary>
		public static float deltaTime { get { return delta; } }
		public static float time { get { return (float)now; } }
		public static float timeScale { get { return scale; } set { scale = value; } }
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 1920x1080 here, unlike Unity, which reports the actual window or
		/// display size.
		/// </summary>
		public static int width { get { return 1920; } }
		public static int height { get { return 1080; } }
	}

	public static class Application
	{
		public static int targetFrameRate;

		/// <summary>
		/// The environment variable GAME_DATA_DIR (default ./save), created when missing.
		/// </summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
				if (string.IsNullOrEmpty(path)) path = "./save";
				Directory.CreateDirectory(path);
				return path;
			}
		}

		/// <summary>
		/// Only prints the URL here, unlike Unity, which opens it.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }

		public static void LoadLevel(int index) { StandIn.RequestLoad(index); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		/// <summary>
		/// Printed the same way as Log here, unlike Unity, which marks the entry as an error.
		/// </summary>
		public static void LogError(object message) { Console.WriteLine(message); }
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			GameObject prefab;
			return StandIn.prefabs.TryGetValue(path, out prefab) ? prefab : null;
		}

		public static T Load<T>(string path) where T : Object
		{
			Object found = Load(path);
			return typeof(Component).IsAssignableFrom(typeof(T)) && found is GameObject ? ((GameObject)found).GetComponent(typeof(T)) as T : found as T;
		}
		/// <summary>
		/// An empty body here, unlike Unity, which frees assets that nothing references.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	/// <summary>
	/// Kept in PlayerPrefs.json under Application.persistentDataPath, written on every change.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> cache;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, object> Prefs
		{
			get
			{
				if (cache == null)
				{
					cache = File.Exists(FilePath)
						? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(FilePath), new JsonSerializerSettings { DateParseHandling = DateParseHandling.None })
						: new Dictionary<string, object>();
				}
				return cache;
			}
		}

		static T Get<T>(string key, T defaultValue)
		{
			object value;
			return Prefs.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		static void Set(string key, object value)
		{
			Prefs[key] = value;
			Save();
		}

		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static void Save() { File.WriteAllText(FilePath, JsonConvert.SerializeObject(Prefs)); }
		public static int GetInt(string key, int defaultValue = 0) { return (int)Get<long>(key, defaultValue); }
		public static void SetInt(string key, int value) { Set(key, (long)value); }
		public static float GetFloat(string key, float defaultValue = 0f) { return (float)Get<double>(key, defaultValue); }
		public static void SetFloat(string key, float value) { Set(key, (double)value); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetString(string key, string value) { Set(key, value); }
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject, new() { return new T(); }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) { UnityEngine.StandIn.RequestLoad(sceneBuildIndex); }
	}
}
