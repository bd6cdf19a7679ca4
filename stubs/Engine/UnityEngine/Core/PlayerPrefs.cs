// Stand-in for the engine's PlayerPrefs: key/value pairs kept in <persistentDataPath>/PlayerPrefs.json, written on every change.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Only strings and ints are kept: Unity's float values, HasKey and DeleteKey have no
    /// counterpart here, and a number in the file that is not a 32-bit integer is skipped on load.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> s_values;
        static string s_loadedFrom;

        static string FilePath => Path.Combine(Application.persistentDataPath ?? "", "PlayerPrefs.json");

        static Dictionary<string, object> Values
        {
            get
            {
                if (s_values != null && s_loadedFrom == FilePath) return s_values;
                s_loadedFrom = FilePath;
                s_values = new Dictionary<string, object>();
                if (File.Exists(s_loadedFrom))
                {
                    using var doc = JsonDocument.Parse(File.ReadAllText(s_loadedFrom));
                    foreach (var p in doc.RootElement.EnumerateObject())
                    {
                        if (p.Value.ValueKind == JsonValueKind.String) s_values[p.Name] = p.Value.GetString();
                        else if (p.Value.TryGetInt32(out int i)) s_values[p.Name] = i;
                    }
                }
                return s_values;
            }
        }

        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetString(string key, string value) => Set(key, value ?? "");
        public static void SetInt(string key, int value) => Set(key, value);

        static void Set(string key, object value) { Values[key] = value; Save(); }

        public static void Save()
        {
            if (s_values == null || string.IsNullOrEmpty(Application.persistentDataPath)) return;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(s_values, new JsonSerializerOptions { WriteIndented = true, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
        }

        internal static void Reset() { s_values = null; s_loadedFrom = null; }
    }
}
