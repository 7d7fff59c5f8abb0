// Stand-in for UnityEngine.PlayerPrefs (the Unity engine cannot be had here): the values are kept
// in a file under Application.persistentDataPath, written by Save and read back on the next run.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine {
	public static class PlayerPrefs {

		private static Dictionary<string, string> prefs;

		private static string FilePath {
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
		}

		private static Dictionary<string, string> Prefs {
			get {
				if (null == prefs) {
					prefs = File.Exists(FilePath)
						? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
						: new Dictionary<string, string>();
				}
				return prefs;
			}
		}

		public static int GetInt(string key) {
			int.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value);
			return value;
		}

		public static float GetFloat(string key) {
			float.TryParse(GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out float value);
			return value;
		}

		public static string GetString(string key) {
			return Prefs.TryGetValue(key, out string value) ? value : "";
		}

		public static void SetInt(string key, int value) {
			Prefs[key] = value.ToString(CultureInfo.InvariantCulture);
		}

		public static void SetFloat(string key, float value) {
			Prefs[key] = value.ToString("R", CultureInfo.InvariantCulture);
		}

		public static void SetString(string key, string value) {
			Prefs[key] = value;
		}

		/// <summary>
		/// Save writes a JSON file here, where Unity keeps PlayerPrefs in a platform store such as
		/// the registry on Windows.
		/// </summary>
		public static void Save() {
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs));
		}

		internal static void Reload() {
			prefs = null;
		}
	}
}
