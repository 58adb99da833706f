/*
 * Extension methods on two Unity enums: one tells whether the player kind runs inside a browser,
 * the other turns the device language into a lowercase two-letter code, falling back to English.
 */
using UnityEngine;

namespace Phoenix
{
    /// <summary>
    /// What the game asks of the running platform: whether it runs in a browser, and the two-letter
    /// code of the device language, as the localization tables and g_setLanguage use it.
    /// </summary>
    public static class PlatformExtensions
    {
        public static bool IsWeb(this RuntimePlatform platform)
        {
            // True for WebGL and for both desktop web player kinds; every other platform,
            // standalone, mobile or editor, counts as not web.
            return platform == RuntimePlatform.WebGLPlayer || platform == RuntimePlatform.OSXWebPlayer || platform == RuntimePlatform.WindowsWebPlayer;
        }

        /// <summary>
        /// ISO 639-1 code of the language; a language without one gives English, the fallback.
        /// </summary>
        public static string GetCode(this SystemLanguage language)
        {
            // Each listed language maps to exactly one code, but several enum values can share a
            // code, so the result can't be turned back into a SystemLanguage.
            switch (language)
            {
                case SystemLanguage.Afrikaans: return "af";
                case SystemLanguage.Arabic: return "ar";
                case SystemLanguage.Basque: return "eu";
                case SystemLanguage.Belarusian: return "be";
                case SystemLanguage.Bulgarian: return "bg";
                case SystemLanguage.Catalan: return "ca";
                // All three Chinese values (generic, simplified and traditional) collapse to the
                // same code, so callers can't tell the scripts apart from this result.
                case SystemLanguage.Chinese:
                case SystemLanguage.ChineseSimplified:
                case SystemLanguage.ChineseTraditional: return "zh";
                case SystemLanguage.Czech: return "cs";
                case SystemLanguage.Danish: return "da";
                case SystemLanguage.Dutch: return "nl";
                case SystemLanguage.Estonian: return "et";
                case SystemLanguage.Faroese: return "fo";
                case SystemLanguage.Finnish: return "fi";
                case SystemLanguage.French: return "fr";
                case SystemLanguage.German: return "de";
                case SystemLanguage.Greek: return "el";
                case SystemLanguage.Hebrew: return "he";
                case SystemLanguage.Hungarian: return "hu";
                case SystemLanguage.Icelandic: return "is";
                case SystemLanguage.Indonesian: return "id";
                case SystemLanguage.Italian: return "it";
                case SystemLanguage.Japanese: return "ja";
                case SystemLanguage.Korean: return "ko";
                case SystemLanguage.Latvian: return "lv";
                case SystemLanguage.Lithuanian: return "lt";
                case SystemLanguage.Norwegian: return "no";
                case SystemLanguage.Polish: return "pl";
                case SystemLanguage.Portuguese: return "pt";
                case SystemLanguage.Romanian: return "ro";
                case SystemLanguage.Russian: return "ru";
                case SystemLanguage.SerboCroatian: return "sh";
                case SystemLanguage.Slovak: return "sk";
                case SystemLanguage.Slovenian: return "sl";
                case SystemLanguage.Spanish: return "es";
                case SystemLanguage.Swedish: return "sv";
                case SystemLanguage.Thai: return "th";
                case SystemLanguage.Turkish: return "tr";
                case SystemLanguage.Ukrainian: return "uk";
                case SystemLanguage.Vietnamese: return "vi";
                // English itself, Unknown and any language not listed above land here, so the
                // result is never null or empty.
                default: return "en";
            }
        }
    }
}
