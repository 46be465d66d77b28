// Stand-in for UnityEngine.PlayerPrefs (Unity engine): ints, floats and strings kept in a file in the save folder.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> s_Values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, object> Values
		{
			get
			{
				if (s_Values != null) return s_Values;
				s_Values = new Dictionary<string, object>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						string[] parts = line.Split('\t');
						if (parts.Length < 3) continue;
						string value = Unescape(parts[2]);
						if (parts[1] == "i") s_Values[Unescape(parts[0])] = int.Parse(value, CultureInfo.InvariantCulture);
						else if (parts[1] == "f") s_Values[Unescape(parts[0])] = float.Parse(value, CultureInfo.InvariantCulture);
						else s_Values[Unescape(parts[0])] = value;
					}
				return s_Values;
			}
		}

		/// <summary>
		/// Unity's PlayerPrefs has no such member: this drops the in-memory table, so the next
		/// access rereads the file and any values set since the last Save are lost.
		/// </summary>
		internal static void Reload() { s_Values = null; }

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length) { i++; sb.Append(s[i] == 't' ? '\t' : s[i] == 'n' ? '\n' : s[i]); }
				else sb.Append(s[i]);
			}
			return sb.ToString();
		}

		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static int GetInt(string key, int defaultValue = 0) { object v; return Values.TryGetValue(key, out v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { object v; return Values.TryGetValue(key, out v) && v is float f ? f : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { object v; return Values.TryGetValue(key, out v) && v is string s ? s : defaultValue; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void DeleteAll() { Values.Clear(); }

		public static void Save()
		{
			StringBuilder sb = new StringBuilder();
			foreach (var pair in Values)
			{
				string kind = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
				string value = pair.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : System.Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
				sb.Append(Escape(pair.Key)).Append('\t').Append(kind).Append('\t').Append(Escape(value)).Append('\n');
			}
			File.WriteAllText(FilePath, sb.ToString());
		}

		// Every key with its value, sorted, for the host's `prefs` command.
		public static IEnumerable<KeyValuePair<string, object>> All()
		{
			List<KeyValuePair<string, object>> list = new List<KeyValuePair<string, object>>(Values);
			list.Sort((a, b) => string.CompareOrdinal(a.Key, b.Key));
			return list;
		}
	}
}
