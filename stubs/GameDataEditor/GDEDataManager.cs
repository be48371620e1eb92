// Replacement for the Game Data Editor runtime (GameDataEditor): reads the game data from a Resources text
// asset with System.Text.Json; saved values live in PlayerPrefs under "<itemKey>_<field>".
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor
{
    public abstract class IGDEData
    {
        protected string _key;
        public string Key { get { return _key; } }
        public abstract void LoadFromDict(string dataKey, Dictionary<string, object> dict);
    }

    public static class GDEDataManager
    {
        public static Dictionary<string, object> DataDictionary = new Dictionary<string, object>();

        public static bool Init(string dataFilePath)
        {
            var asset = Resources.Load<TextAsset>(dataFilePath);
            if (asset == null) { Debug.LogError("GDE: no data named " + dataFilePath); return false; }
            using (var doc = JsonDocument.Parse(asset.text))
                DataDictionary = (Dictionary<string, object>)Convert(doc.RootElement);
            return true;
        }

        static object Convert(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object: return e.EnumerateObject().ToDictionary(p => p.Name, p => Convert(p.Value));
                case JsonValueKind.Array: return e.EnumerateArray().Select(Convert).ToList();
                case JsonValueKind.Number: return e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                case JsonValueKind.String: return e.GetString();
                default: return null;
            }
        }

        /// <summary>The keys of every item of that schema, in file order.</summary>
        public static bool GetAllDataKeysBySchema(string schema, out List<string> dataKeys)
        {
            dataKeys = DataDictionary.Where(p => p.Value is Dictionary<string, object> && schema.Equals(((Dictionary<string, object>)p.Value).GetValueOrDefault("_gdeSchema"))).Select(p => p.Key).ToList();
            return dataKeys.Count > 0;
        }

        public static int GetInt(string key, int defaultVal) { return PlayerPrefs.GetInt(key, defaultVal); }
        public static void SetInt(string key, int val) { PlayerPrefs.SetInt(key, val); }
        public static bool GetBool(string key, bool defaultVal) { return PlayerPrefs.GetInt(key, defaultVal ? 1 : 0) == 1; }
        public static void SetBool(string key, bool val) { PlayerPrefs.SetInt(key, val ? 1 : 0); }
        public static string GetString(string key, string defaultVal) { return PlayerPrefs.GetString(key, defaultVal); }
        public static void SetString(string key, string val) { PlayerPrefs.SetString(key, val); }
    }

    public static class DictionaryExtensions
    {
        /// <summary>False and null for a missing key, else a freshly loaded item.</summary>
        public static bool TryGetCustom<TKey, TValue, T>(this Dictionary<TKey, TValue> dict, TKey key, out T value) where T : IGDEData, new()
        {
            TValue raw;
            value = null;
            if (key == null || !dict.TryGetValue(key, out raw) || !(raw is Dictionary<string, object>)) return false;
            value = new T();
            value.LoadFromDict(key.ToString(), (Dictionary<string, object>)(object)raw);
            return true;
        }

        public static bool TryGetInt(this Dictionary<string, object> dict, string key, out int value)
        {
            object o; value = 0;
            if (!dict.TryGetValue(key, out o) || !(o is double)) return false;
            value = (int)(double)o; return true;
        }
        public static bool TryGetFloat(this Dictionary<string, object> dict, string key, out float value)
        {
            object o; value = 0;
            if (!dict.TryGetValue(key, out o) || !(o is double)) return false;
            value = (float)(double)o; return true;
        }
        public static bool TryGetBool(this Dictionary<string, object> dict, string key, out bool value)
        {
            object o; value = false;
            if (!dict.TryGetValue(key, out o) || !(o is bool)) return false;
            value = (bool)o; return true;
        }
        public static bool TryGetString(this Dictionary<string, object> dict, string key, out string value)
        {
            object o; value = string.Empty;
            if (!dict.TryGetValue(key, out o) || !(o is string)) return false;
            value = (string)o; return true;
        }
        public static bool TryGetColor(this Dictionary<string, object> dict, string key, out Color value)
        {
            object o; value = Color.white;
            var c = dict.TryGetValue(key, out o) ? o as Dictionary<string, object> : null;
            if (c == null) return false;
            float r, g, b, a;
            c.TryGetFloat("r", out r); c.TryGetFloat("g", out g); c.TryGetFloat("b", out b);
            if (!c.TryGetFloat("a", out a)) a = 1;
            value = new Color(r, g, b, a); return true;
        }
        public static bool TryGetStringList(this Dictionary<string, object> dict, string key, out List<string> value)
        {
            object o;
            var l = dict.TryGetValue(key, out o) ? o as List<object> : null;
            value = l == null ? new List<string>() : l.Select(x => x as string).ToList();
            return l != null;
        }
    }
}
