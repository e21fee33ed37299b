// Stand-in for the Unity engine (not Unity's code): PlayerPrefs kept in a plain "key=value" text file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    // The file is the environment variable PLAYERPREFS_FILE, else "PlayerPrefs.txt" in the working folder.
    // It is read on first access and rewritten on every SetInt, so progress survives a restart.
    public static class PlayerPrefs
    {
        static Dictionary<string, int> data;
        static string path;

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Data.TryGetValue(key, out int v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            Data[key] = value;
            File.WriteAllLines(path, data.Select(kv => kv.Key + "=" + kv.Value.ToString(CultureInfo.InvariantCulture)));
        }

        internal static void Unload() => data = null;

        static Dictionary<string, int> Data
        {
            get
            {
                if (data != null) return data;
                path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
                if (string.IsNullOrEmpty(path)) path = "PlayerPrefs.txt";
                data = new Dictionary<string, int>();
                if (File.Exists(path))
                    foreach (var line in File.ReadAllLines(path))
                    {
                        int eq = line.LastIndexOf('=');
                        if (eq > 0 && int.TryParse(line.Substring(eq + 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v))
                            data[line.Substring(0, eq)] = v;
                    }
                return data;
            }
        }
    }
}
