using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's texts, one KEY=text a line in Resources/Language.txt, read on first use.
/// </summary>
public class Language {

	static Dictionary<string, string> _texts;

	/// <summary>
	/// A key with no line comes back as it is.
	/// </summary>
	public static string Get(string key) {
		if (_texts == null) {
			_texts = new Dictionary<string, string>();
			TextAsset file = (TextAsset)Resources.Load("Language");
			foreach (string line in file.text.Split('\n')) {
				int split = line.IndexOf('=');
				if (split > 0)
					_texts[line.Substring(0, split)] = line.Substring(split + 1).TrimEnd('\r');
			}
		}
		string text;
		return _texts.TryGetValue(key, out text) ? text : key;
	}
}
