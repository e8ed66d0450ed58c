// Small replacement for the Smart Localization plug-in: the texts of the loaded language, by key.
using System.Collections.Generic;

namespace SmartLocalization
{
	public class LanguageManager
	{
		public static readonly LanguageManager Instance = new();

		// The loaded language's texts, which the game loads.
		public Dictionary<string, string> texts = new();

		public string GetTextValue(string key)
		{
			return texts.GetValueOrDefault(key);
		}
	}
}
