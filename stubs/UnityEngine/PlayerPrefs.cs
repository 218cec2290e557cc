// Stands in for the Unity engine's PlayerPrefs: values in memory, written by Save to the file that
// PLAYERPREFS_FILE names (playerprefs.txt by default) and read back on first use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values;

		static string path => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (File.Exists(path))
				{
					foreach (var p in File.ReadAllLines(path).Select(l => l.Split('\t')))
						values[p[0]] = p[1] == "int" ? (object) int.Parse(p[2], CultureInfo.InvariantCulture) : float.Parse(p[2], CultureInfo.InvariantCulture);
				}
				return values;
			}
		}

		public static bool HasKey (string key) => Values.ContainsKey(key);
		public static int GetInt (string key) => Values.TryGetValue(key, out var v) && v is int i ? i : 0;
		public static float GetFloat (string key) => Values.TryGetValue(key, out var v) && v is float f ? f : 0;
		/// <summary>
		/// Values stay in memory until Save; unlike Unity, nothing writes them on quitting.
		/// </summary>
		public static void SetInt (string key, int value) => Values[key] = value;
		public static void SetFloat (string key, float value) => Values[key] = value;

		public static void Save () => File.WriteAllLines(path, Values.Select(p =>
			p.Key + "\t" + (p.Value is int ? "int" : "float") + "\t" + ((IFormattable) p.Value).ToString(null, CultureInfo.InvariantCulture)));
	}
}
