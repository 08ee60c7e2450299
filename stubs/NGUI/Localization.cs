// Stand-in for the NGUI kit's Localization: a plain replacement written for this project, not NGUI's
// code. It reads the game's Resources/Localization.txt (KEY,text a line) beside the program.
using System;
using System.Collections.Generic;
using System.IO;

public static class Localization {
	private static Dictionary<string, string> texts;

	public static string Get(string key){
		if(texts == null){
			texts = new Dictionary<string, string>();
			foreach(string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Localization.txt"))){
				int comma = line.IndexOf(',');
				if(comma > 0){
					texts[line.Substring(0, comma)] = line.Substring(comma + 1);
				}
			}
		}
		string text;
		return texts.TryGetValue(key, out text) ? text : key;
	}
}
