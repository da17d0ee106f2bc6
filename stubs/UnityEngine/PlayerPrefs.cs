// Stand-in for UnityEngine.PlayerPrefs (Unity engine): a key/value store kept in a file that the host
// names with Open, so a later run reads it back; with no file it lives in memory only.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> values = new Dictionary<string, JsonElement>();
        static string file;

        public static void Open(string path)
        {
            file = path;
            values = path != null && File.Exists(path)
                ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path))
                : new Dictionary<string, JsonElement>();
        }

        static void Set(string key, object value)
        {
            values[key] = JsonSerializer.SerializeToElement(value);
            // Every Set writes the whole store to the file at once, while Unity keeps changes in
            // memory until PlayerPrefs.Save is called or the application quits.
            Save();
        }

        static void Save()
        {
            if (file != null)
                File.WriteAllText(file, JsonSerializer.Serialize(values));
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value);
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, value);
        }

        public static void SetString(string key, string value)
        {
            Set(key, value);
        }

        public static int GetInt(string key)
        {
            JsonElement v;
            return values.TryGetValue(key, out v) && v.ValueKind == JsonValueKind.Number && v.TryGetInt32(out int i) ? i : 0;
        }

        public static float GetFloat(string key)
        {
            JsonElement v;
            return values.TryGetValue(key, out v) && v.ValueKind == JsonValueKind.Number ? v.GetSingle() : 0f;
        }

        public static string GetString(string key)
        {
            JsonElement v;
            return values.TryGetValue(key, out v) && v.ValueKind == JsonValueKind.String ? v.GetString() : "";
        }

        public static void DeleteAll()
        {
            values.Clear();
            Save();
        }
    }
}
