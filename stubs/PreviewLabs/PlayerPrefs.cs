// Stand-in for the PreviewLabs PlayerPrefs store: a plain replacement written for this project, not
// its maker's code. Values are kept as key=value lines in PlayerPrefs.txt under persistentDataPath,
// written by Flush and read back on the next run.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace PreviewLabs {

	public static class PlayerPrefs {
		private static Dictionary<string, string> values;
		private static string file;

		private static Dictionary<string, string> Values(){
			string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
			if(path != file){
				file = path;
				values = new Dictionary<string, string>();
				if(File.Exists(path)){
					foreach(string line in File.ReadAllLines(path)){
						int equals = line.IndexOf('=');
						values[line.Substring(0, equals)] = line.Substring(equals + 1);
					}
				}
			}
			return values;
		}

		public static bool HasKey(string key){ return Values().ContainsKey(key); }

		public static int GetInt(string key, int defaultValue = 0){
			string value;
			return Values().TryGetValue(key, out value) ? int.Parse(value) : defaultValue;
		}

		public static void SetInt(string key, int value){ Values()[key] = value.ToString(); }

		public static string GetString(string key){
			string value;
			return Values().TryGetValue(key, out value) ? value : string.Empty;
		}

		public static void SetString(string key, string value){ Values()[key] = value; }

		public static void Flush(){
			List<string> lines = new List<string>();
			foreach(KeyValuePair<string, string> pair in Values()){
				lines.Add(pair.Key + "=" + pair.Value);
			}
			File.WriteAllLines(file, lines);
		}
	}
}
