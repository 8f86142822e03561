// Stand-in of Unity's PlayerPrefs: key/value settings kept in a file under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Stores one tab-separated, escaped line per key, holding a one-letter kind, the key and the
    /// value. The file is loaded lazily under a lock on first use, and a Get whose kind differs
    /// from the stored one returns the default.
    /// </summary>
    public class PlayerPrefs
    {
        static readonly object s_Lock = new object();
        static Dictionary<string, KeyValuePair<char, string>> s_Values;
        static string s_File;

        internal static void Unload() { lock (s_Lock) { s_Values = null; s_File = null; } }

        static Dictionary<string, KeyValuePair<char, string>> Values
        {
            get
            {
                if (s_Values != null) return s_Values;
                s_File = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
                s_Values = new Dictionary<string, KeyValuePair<char, string>>();
                try
                {
                    if (File.Exists(s_File))
                        foreach (var line in File.ReadAllLines(s_File, Encoding.UTF8))
                        {
                            var p = line.Split('\t');
                            if (p.Length == 3 && p[0].Length == 1) s_Values[Unescape(p[1])] = new KeyValuePair<char, string>(p[0][0], Unescape(p[2]));
                        }
                }
                catch (Exception) { }
                return s_Values;
            }
        }

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
                }
                else sb.Append(s[i]);
            }
            return sb.ToString();
        }

        static void Set(string key, char kind, string value)
        {
            // Each Set writes the whole file at once here, whereas Unity keeps changes in memory
            // and writes them to disk on Save or on quit.
            lock (s_Lock) { Values[key] = new KeyValuePair<char, string>(kind, value); Write(); }
        }
        static bool TryGet(string key, char kind, out string value)
        {
            lock (s_Lock)
            {
                if (Values.TryGetValue(key, out var kv) && kv.Key == kind) { value = kv.Value; return true; }
            }
            value = null;
            return false;
        }
        static void Write()
        {
            try
            {
                var sb = new StringBuilder();
                foreach (var kv in Values) sb.Append(kv.Value.Key).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(kv.Value.Value)).Append('\n');
                File.WriteAllText(s_File, sb.ToString(), Encoding.UTF8);
            }
            catch (Exception) { }
        }

        public static void SetInt(string key, int value) => Set(key, 'i', value.ToString(CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Set(key, 's', value ?? "");
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) =>
            TryGet(key, 'i', out var v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int r) ? r : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => TryGet(key, 's', out var v) ? v : defaultValue;
        public static bool HasKey(string key) { lock (s_Lock) return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { lock (s_Lock) { if (Values.Remove(key)) Write(); } }
        public static void DeleteAll() { lock (s_Lock) { Values.Clear(); Write(); } }
        public static void Save() { lock (s_Lock) { var _ = Values; Write(); } }
    }
}
