// Stand-in for the Unity engine (UnityEngine): PlayerPrefs, kept in a file outside the project so
// that progress survives between runs. PLAYERPREFS_FILE or FilePath points it elsewhere.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public sealed class PlayerPrefs
	{
		static string filePath = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-standin", "PlayerPrefs.txt");
		static Dictionary<string, object> values;

		public static string FilePath
		{
			get { return filePath; }
			set { filePath = value; values = null; }
		}

		static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, object>();
					if (File.Exists(filePath))
					{
						foreach (string line in File.ReadAllLines(filePath))
						{
							string[] f = line.Split('\t');
							if (f.Length == 3)
								values[f[0]] = f[1] == "int" ? int.Parse(f[2]) : f[1] == "float" ? float.Parse(f[2], CultureInfo.InvariantCulture) : (object)f[2];
						}
					}
				}
				return values;
			}
		}

		static void Set(string key, object value)
		{
			Values[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in values)
			{
				string type = pair.Value is int ? "int" : pair.Value is float ? "float" : "string";
				lines.Add(pair.Key + "\t" + type + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
			}
			// The whole file is rewritten on every Set in this stub; Unity keeps changes in memory
			// and writes them to disk on PlayerPrefs.Save or when the application quits.
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filePath)));
			File.WriteAllLines(filePath, lines);
		}

		static T Get<T>(string key, T defaultValue)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }

		public static void DeleteAll()
		{
			Values.Clear();
			if (File.Exists(filePath))
				File.Delete(filePath);
		}
	}
}
