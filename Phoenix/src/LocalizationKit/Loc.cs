// Localization.db is a UTF-8 text table, one line per key, columns separated by tabs:
//
//   key<TAB>en<TAB>de<TAB>...            first line: a label cell, then the language codes
//   Play_Chapter<TAB>Chapter {0}<TAB>Kapitel {0}
//
// A text keeps its {0}-style format items. In a text "\n" stands for a line break, "\t" for a
// tab and "\\" for a backslash. Empty lines are skipped; a line with fewer cells than languages
// leaves the missing languages empty.

using System.Collections.Generic;
using System.Text;
using DalviVan;
using DalviVan.GameFramework;

namespace LocalizationKit
{
	/// <summary>
	/// Looks texts up by key in the table read from Localization.db. A text empty in the asked
	/// language falls back to English; a key not in the table comes back as the key itself.
	/// </summary>
	public static class Loc
	{
		private const string FALLBACK_LANGUAGE = "en";

		private static Dictionary<string, Dictionary<string, string>> m_texts = new Dictionary<string, Dictionary<string, string>>();
		private static string m_defaultLanguage = FALLBACK_LANGUAGE;

		public static void Init(string bundleName, string fileName, IFileSystem fileSystem)
		{
			string table = fileSystem.ReadAllText(bundleName, fileName);
			if (table == null)
			{
				PhoenixLog.LogError("Error: Cannot read localization table " + fileName);
				return;
			}

			Dictionary<string, Dictionary<string, string>> texts = new Dictionary<string, Dictionary<string, string>>();
			string[] lines = table.Replace("\r\n", "\n").Split('\n');
			string[] languages = lines[0].Split('\t');
			for (int l = 1; l < languages.Length; ++l)
			{
				texts[languages[l]] = new Dictionary<string, string>();
			}
			for (int i = 1; i < lines.Length; ++i)
			{
				if (lines[i].Length == 0)
				{
					continue;
				}
				string[] cells = lines[i].Split('\t');
				for (int l = 1; l < languages.Length && l < cells.Length; ++l)
				{
					texts[languages[l]][cells[0]] = Unescape(cells[l]);
				}
			}
			m_texts = texts;
		}

		public static void SetDefaultLanguage(string language)
		{
			m_defaultLanguage = language;
		}

		/// <summary>
		/// The text of key in the current language, formatted with args when any are given; without
		/// args the text is returned as it stands, so callers can use it as a format themselves.
		/// </summary>
		public static string _(string key, params object[] args)
		{
			return Get(m_defaultLanguage, key, args);
		}

		public static string Get(string locale, string key, params object[] args)
		{
			string text = Find(locale, key);
			if (text == null)
			{
				text = Find(FALLBACK_LANGUAGE, key);
			}
			if (text == null)
			{
				return key;
			}
			if (args == null || args.Length == 0)
			{
				return text;
			}
			return string.Format(text, args);
		}

		private static string Find(string language, string key)
		{
			Dictionary<string, string> texts;
			string text;
			if (language != null && m_texts.TryGetValue(language, out texts) && texts.TryGetValue(key, out text) && text.Length > 0)
			{
				return text;
			}
			return null;
		}

		private static string Unescape(string cell)
		{
			if (cell.IndexOf('\\') < 0)
			{
				return cell;
			}
			StringBuilder result = new StringBuilder(cell.Length);
			for (int i = 0; i < cell.Length; ++i)
			{
				char c = cell[i];
				if (c == '\\' && i + 1 < cell.Length)
				{
					char next = cell[++i];
					if (next == 'n')
						result.Append('\n');
					else if (next == 't')
						result.Append('\t');
					else
						result.Append(next);
				}
				else
				{
					result.Append(c);
				}
			}
			return result.ToString();
		}
	}

	/// <summary>
	/// The same lookup written on the key: "BattleUI_Victory".Loc() or textId._().
	/// </summary>
	public static class LocExtensions
	{
		public static string Loc(this string key)
		{
			return LocalizationKit.Loc._(key);
		}

		public static string _(this string key)
		{
			return LocalizationKit.Loc._(key);
		}
	}
}
