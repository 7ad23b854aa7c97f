// Stand-in for UnityEngine's PlayerPrefs, kept in a file under persistentDataPath (the engine can't be had here).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, string> s_Values;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (s_Values != null) return s_Values;
                s_Values = new Dictionary<string, string>();
                string path = FilePath;
                if (File.Exists(path))
                {
                    foreach (string line in File.ReadAllLines(path))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab <= 0) continue;
                        s_Values[Decode(line.Substring(0, tab))] = Decode(line.Substring(tab + 1));
                    }
                }
                return s_Values;
            }
        }

        static string Encode(string s) { return Convert.ToBase64String(Encoding.UTF8.GetBytes(s)); }
        static string Decode(string s) { return Encoding.UTF8.GetString(Convert.FromBase64String(s)); }

        internal static void ResetCache() { s_Values = null; }

        public static void SetInt(string key, int value) { Values[key] = "i" + value.ToString(CultureInfo.InvariantCulture); }
        public static void SetFloat(string key, float value) { Values[key] = "f" + value.ToString("R", CultureInfo.InvariantCulture); }
        public static void SetString(string key, string value) { Values[key] = "s" + value; }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue)
        {
            string v;
            int r;
            return Values.TryGetValue(key, out v) && v[0] == 'i' && int.TryParse(v.Substring(1), NumberStyles.Integer, CultureInfo.InvariantCulture, out r) ? r : defaultValue;
        }

        public static float GetFloat(string key) { return GetFloat(key, 0f); }

        public static float GetFloat(string key, float defaultValue)
        {
            string v;
            float r;
            return Values.TryGetValue(key, out v) && v[0] == 'f' && float.TryParse(v.Substring(1), NumberStyles.Float, CultureInfo.InvariantCulture, out r) ? r : defaultValue;
        }

        public static string GetString(string key) { return GetString(key, ""); }

        public static string GetString(string key, string defaultValue)
        {
            string v;
            return Values.TryGetValue(key, out v) && v[0] == 's' ? v.Substring(1) : defaultValue;
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); }
        public static void DeleteAll() { Values.Clear(); }

        /// <summary>
        /// Only this call writes the file, unlike Unity, which also writes preferences to disk on
        /// quit. Values set without a later Save stay in the static cache and are gone when the
        /// process ends or ResetCache drops the cache.
        /// </summary>
        public static void Save()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> p in Values) sb.Append(Encode(p.Key)).Append('\t').Append(Encode(p.Value)).Append('\n');
            File.WriteAllText(FilePath, sb.ToString());
        }
    }
}
