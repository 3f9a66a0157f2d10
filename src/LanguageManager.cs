using System.Collections.Generic;
using UnityEngine;

/// <summary>The game's texts, read from the language file Resources/language ("key=value" lines).</summary>
public class LanguageManager {
	static Dictionary<string, string> texts;

	/// <summary>The text of the key; a key the file lacks is given back as it is.</summary>
	public static string GetText(string key){
		if(texts == null){
			texts = new Dictionary<string, string>();
			var file = Resources.Load("language") as TextAsset;
			foreach(var line in file.text.Split('\n')){
				var pair = line.TrimEnd('\r').Split(new[]{'='}, 2);
				if(pair.Length == 2) texts[pair[0].Trim()] = pair[1].TrimStart().Replace("\\n", "\n");
			}
		}
		string text;
		return texts.TryGetValue(key, out text) ? text : key;
	}
}
