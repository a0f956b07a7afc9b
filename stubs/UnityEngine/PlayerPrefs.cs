// Stand-in for the Unity engine's PlayerPrefs (kept in a JSON file whose path is Engine.PlayerPrefsPath) and
// JsonUtility (public and [SerializeField] fields).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, string> _values;

        static Dictionary<string, string> Values
        {
            get
            {
                if (_values == null)
                {
                    _values = File.Exists(Engine.PlayerPrefsPath)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Engine.PlayerPrefsPath))
                        : new Dictionary<string, string>();
                }
                return _values;
            }
        }

        internal static void Reload()
        {
            _values = null;
        }

        static string Get(string key, char kind)
        {
            string v;
            return Values.TryGetValue(key, out v) && v.Length > 0 && v[0] == kind ? v.Substring(2) : null;
        }

        static void Set(string key, char kind, string value)
        {
            Values[key] = kind + ":" + value;
            // Every SetInt, SetFloat, SetString and DeleteKey writes the whole file at once here,
            // unlike Unity, which holds changes until Save is called or the application quits.
            Save();
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string v = Get(key, 'i');
            return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
        }

        public static void SetInt(string key, int value)
        {
            Set(key, 'i', value.ToString(CultureInfo.InvariantCulture));
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            string v = Get(key, 'f');
            return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture);
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture));
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Get(key, 's') ?? defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Set(key, 's', value);
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
            Save();
        }

        public static void Save()
        {
            File.WriteAllText(Engine.PlayerPrefsPath, JsonSerializer.Serialize(Values));
        }
    }

    public static class JsonUtility
    {
        static IEnumerable<FieldInfo> Fields(Type type)
        {
            // Public fields marked [NonSerialized] are still taken here, unlike Unity's
            // serializer, which skips them.
            return type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField), false));
        }

        public static string ToJson(object obj)
        {
            Dictionary<string, object> values = Fields(obj.GetType()).ToDictionary(f => f.Name, f => f.GetValue(obj));
            return JsonSerializer.Serialize(values, new JsonSerializerOptions { IncludeFields = true });
        }

        public static T FromJson<T>(string json)
        {
            object obj = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(T));
            using (JsonDocument doc = JsonDocument.Parse(json))
            {
                foreach (FieldInfo f in Fields(typeof(T)))
                {
                    JsonElement e;
                    if (doc.RootElement.TryGetProperty(f.Name, out e))
                    {
                        f.SetValue(obj, JsonSerializer.Deserialize(e.GetRawText(), f.FieldType, new JsonSerializerOptions { IncludeFields = true }));
                    }
                }
            }
            return (T)obj;
        }
    }
}
