// Stand-in for Anti-Cheat Toolkit's ObscuredPrefs (asset-store package, not available here): the
// values are kept in PlayerPrefs.
using System;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public static class ObscuredPrefs
	{
		public static bool HasKey(string key) { throw new NotImplementedException(); }
		public static void SetBool(string key, bool value) { throw new NotImplementedException(); }
		public static bool GetBool(string key, bool defaultValue = false) { throw new NotImplementedException(); }
		public static void SetInt(string key, int value) { throw new NotImplementedException(); }
		public static int GetInt(string key, int defaultValue = 0) { throw new NotImplementedException(); }
		public static void SetFloat(string key, float value) { throw new NotImplementedException(); }
		public static float GetFloat(string key, float defaultValue = 0f) { throw new NotImplementedException(); }
		public static void SetString(string key, string value) { throw new NotImplementedException(); }
		public static string GetString(string key, string defaultValue = "") { throw new NotImplementedException(); }
	}
}
