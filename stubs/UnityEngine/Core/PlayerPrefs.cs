// Stand-in for the Unity engine: PlayerPrefs, kept in the file PlayerPrefs.txt under Application.persistentDataPath
// (one "key<TAB>type<TAB>value" entry a line, key and value escaped).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly object s_Lock = new object();
        private static Dictionary<string, KeyValuePair<char, string>> s_Values;

        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        private static Dictionary<string, KeyValuePair<char, string>> Values
        {
            get
            {
                if (s_Values == null)
                {
                    s_Values = new Dictionary<string, KeyValuePair<char, string>>();
                    string path = FilePath;
                    if (File.Exists(path))
                    {
                        foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
                        {
                            string[] parts = line.Split('\t');
                            if (parts.Length != 3 || parts[1].Length != 1) continue;
                            s_Values[Unescape(parts[0])] = new KeyValuePair<char, string>(parts[1][0], Unescape(parts[2]));
                        }
                    }
                }
                return s_Values;
            }
        }

        private static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

        private static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    char n = s[++i];
                    sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
                }
                else sb.Append(c);
            }
            return sb.ToString();
        }

        private static void Put(string key, char type, string value)
        {
            lock (s_Lock)
            {
                Values[key] = new KeyValuePair<char, string>(type, value);
            }
        }

        private static bool TryGet(string key, char type, out string value)
        {
            lock (s_Lock)
            {
                KeyValuePair<char, string> e;
                if (Values.TryGetValue(key, out e) && e.Key == type)
                {
                    value = e.Value;
                    return true;
                }
            }
            value = null;
            return false;
        }

        public static void SetInt(string key, int value) { Put(key, 'i', value.ToString(CultureInfo.InvariantCulture)); }

        public static void SetFloat(string key, float value) { Put(key, 'f', value.ToString("R", CultureInfo.InvariantCulture)); }

        public static void SetString(string key, string value) { Put(key, 's', value ?? string.Empty); }

        /// <summary>
        /// Unlike Unity, this stub has only the overload with a default. Unity also has
        /// GetInt(key), which returns 0 when the key is absent.
        /// </summary>
        public static int GetInt(string key, int defaultValue)
        {
            string v;
            int r;
            return TryGet(key, 'i', out v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out r) ? r : defaultValue;
        }

        /// <summary>
        /// Unity's one-argument GetFloat(key), which returns 0 for an absent key, is not in this
        /// stub.
        /// </summary>
        public static float GetFloat(string key, float defaultValue)
        {
            string v;
            float r;
            return TryGet(key, 'f', out v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out r) ? r : defaultValue;
        }

        /// <summary>
        /// Unity also has GetString(key), which returns an empty string for an absent key. In this
        /// stub a default must always be passed.
        /// </summary>
        public static string GetString(string key, string defaultValue)
        {
            string v;
            return TryGet(key, 's', out v) ? v : defaultValue;
        }

        public static bool HasKey(string key)
        {
            lock (s_Lock)
            {
                return Values.ContainsKey(key);
            }
        }

        public static void DeleteKey(string key)
        {
            lock (s_Lock)
            {
                Values.Remove(key);
            }
        }

        public static void Save()
        {
            lock (s_Lock)
            {
                List<string> lines = new List<string>();
                foreach (KeyValuePair<string, KeyValuePair<char, string>> e in Values)
                {
                    lines.Add(Escape(e.Key) + "\t" + e.Value.Key + "\t" + Escape(e.Value.Value));
                }
                string path = FilePath;
                string tmp = path + ".tmp";
                File.WriteAllLines(tmp, lines.ToArray(), new UTF8Encoding(false));
                File.Move(tmp, path, true);
            }
        }

        // Not Unity API: forget the in-memory values so the next read reloads the file (tests, path changes).
        public static void Reload()
        {
            lock (s_Lock)
            {
                s_Values = null;
            }
        }
    }
}
