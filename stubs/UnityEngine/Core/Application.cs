// Stand-in for the Unity engine: Application (paths, platform, language, log callbacks, Quit).
// Paths come from the environment variables UNITY_DATA_PATH / UNITY_PERSISTENT_DATA_PATH, or the static setters
// SetDataPath / SetPersistentDataPath; the defaults are ./Data and a folder under the user's local application data.
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        OSXWebPlayer = 3,
        WindowsWebPlayer = 5,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        WebGLPlayer = 17
    }

    public enum SystemLanguage
    {
        Afrikaans = 0,
        Arabic = 1,
        Basque = 2,
        Belarusian = 3,
        Bulgarian = 4,
        Catalan = 5,
        Chinese = 6,
        Czech = 7,
        Danish = 8,
        Dutch = 9,
        English = 10,
        Estonian = 11,
        Faroese = 12,
        Finnish = 13,
        French = 14,
        German = 15,
        Greek = 16,
        Hebrew = 17,
        Icelandic = 19,
        Indonesian = 20,
        Italian = 21,
        Japanese = 22,
        Korean = 23,
        Latvian = 24,
        Lithuanian = 25,
        Norwegian = 26,
        Polish = 27,
        Portuguese = 28,
        Romanian = 29,
        Russian = 30,
        SerboCroatian = 31,
        Slovak = 32,
        Slovenian = 33,
        Spanish = 34,
        Swedish = 35,
        Thai = 36,
        Turkish = 37,
        Ukrainian = 38,
        Vietnamese = 39,
        ChineseSimplified = 40,
        ChineseTraditional = 41,
        Unknown = 42,
        Hungarian = 18
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        private static string s_DataPath;
        private static string s_PersistentDataPath;
        private static RuntimePlatform? s_Platform;
        private static SystemLanguage? s_Language;
        private static bool s_QuitRequested;

        public static event LogCallback logMessageReceivedThreaded;

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            LogCallback threaded = logMessageReceivedThreaded;
            if (threaded == null) return;
            if (stackTrace == null) stackTrace = Environment.StackTrace;
            threaded(condition, stackTrace, type);
        }

        public static string dataPath
        {
            get
            {
                if (s_DataPath == null)
                {
                    string env = Environment.GetEnvironmentVariable("UNITY_DATA_PATH");
                    s_DataPath = Path.GetFullPath(string.IsNullOrEmpty(env) ? Path.Combine(Directory.GetCurrentDirectory(), "Data") : env);
                }
                return s_DataPath;
            }
        }

        public static string persistentDataPath
        {
            get
            {
                if (s_PersistentDataPath == null)
                {
                    string env = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                    if (string.IsNullOrEmpty(env))
                    {
                        string baseDir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                        if (string.IsNullOrEmpty(baseDir)) baseDir = Path.GetTempPath();
                        env = Path.Combine(baseDir, "PhoenixGame");
                    }
                    s_PersistentDataPath = Path.GetFullPath(env);
                }
                Directory.CreateDirectory(s_PersistentDataPath);
                return s_PersistentDataPath;
            }
        }

        // Not Unity API: lets the start program or a test point the engine at its folders.
        public static void SetDataPath(string path) { s_DataPath = path == null ? null : Path.GetFullPath(path); }

        public static void SetPersistentDataPath(string path) { s_PersistentDataPath = path == null ? null : Path.GetFullPath(path); }

        // Not Unity API: overrides the platform / language the game sees (default: the host's).
        public static void SetPlatform(RuntimePlatform platform) { s_Platform = platform; }

        public static void SetSystemLanguage(SystemLanguage language) { s_Language = language; }

        /// <summary>
        /// Unity reports the platform the build is running on, editor and web values included. This
        /// stub returns those only when SetPlatform chose one, and any host that is neither Windows
        /// nor macOS reads as LinuxPlayer.
        /// </summary>
        public static RuntimePlatform platform
        {
            get
            {
                if (s_Platform.HasValue) return s_Platform.Value;
                if (OperatingSystem.IsWindows()) return RuntimePlatform.WindowsPlayer;
                if (OperatingSystem.IsMacOS()) return RuntimePlatform.OSXPlayer;
                return RuntimePlatform.LinuxPlayer;
            }
        }

        /// <summary>
        /// Unity asks the operating system for the language. This stub reads only the current UI
        /// culture's parent, and its English name must spell a member exactly. A name such as one
        /// with a script in parentheses gives Unknown, and the invariant culture gives English.
        /// </summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                if (s_Language.HasValue) return s_Language.Value;
                string englishName = CultureInfo.CurrentUICulture.Parent.EnglishName;
                foreach (SystemLanguage l in Enum.GetValues(typeof(SystemLanguage)))
                {
                    if (string.Equals(l.ToString(), englishName, StringComparison.OrdinalIgnoreCase)) return l;
                }
                return CultureInfo.CurrentUICulture.Name.Length == 0 ? SystemLanguage.English : SystemLanguage.Unknown;
            }
        }

        // True once Quit() was called; the start program ends its frame loop then.
        public static bool quitRequested { get { return s_QuitRequested; } }

        public static void Quit()
        {
            if (s_QuitRequested) return;
            s_QuitRequested = true;
            EngineLoop.SendApplicationQuit();
            PlayerPrefs.Save();
        }

        /// <summary>
        /// Unity hands the address to the system's handler, while this stub only logs it.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL: " + url);
        }
    }
}
