// Stand-in for Unity's Time, Screen, Application, Debug, Resources and PlayerPrefs (the engine is not available here).
using System;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		Android,
		IPhonePlayer
	}

	public static class Time
	{
		public static float deltaTime { get { throw new NotImplementedException(); } }
		public static float time { get { throw new NotImplementedException(); } }
		public static float timeScale { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	}

	public static class Screen
	{
		public static int width { get { throw new NotImplementedException(); } }
		public static int height { get { throw new NotImplementedException(); } }
	}

	public static class Application
	{
		public static int targetFrameRate;

		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static string persistentDataPath { get { throw new NotImplementedException(); } }

		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }

		public static void LoadLevel(int index) { throw new NotImplementedException(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine(message); }
	}

	public static class Resources
	{
		public static Object Load(string path) { throw new NotImplementedException(); }
		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
		public static void UnloadUnusedAssets() { }
	}

	public static class PlayerPrefs
	{
		public static bool HasKey(string key) { throw new NotImplementedException(); }
		public static void DeleteKey(string key) { throw new NotImplementedException(); }
		public static void DeleteAll() { throw new NotImplementedException(); }
		public static void Save() { throw new NotImplementedException(); }
		public static int GetInt(string key, int defaultValue = 0) { throw new NotImplementedException(); }
		public static void SetInt(string key, int value) { throw new NotImplementedException(); }
		public static float GetFloat(string key, float defaultValue = 0f) { throw new NotImplementedException(); }
		public static void SetFloat(string key, float value) { throw new NotImplementedException(); }
		public static string GetString(string key, string defaultValue = "") { throw new NotImplementedException(); }
		public static void SetString(string key, string value) { throw new NotImplementedException(); }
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
		public static void LoadScene(int sceneBuildIndex) { throw new System.NotImplementedException(); }
		public static void LoadScene(string sceneName) { throw new System.NotImplementedException(); }
	}
}
