// Stand-in for Unity's player services (Time, Debug, Application, Screen, PlayerPrefs, Resources)
// and for the Android plugin's AndroidJavaObject, which prints each call and answers nothing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        /// <summary>
        /// Every frame lasts the same Engine.FRAME before scaling, while Unity measures the real
        /// time since the last frame.
        /// </summary>
        public static float deltaTime { get { return Engine.FRAME * timeScale; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    /// <summary>
    /// Only three languages: any other culture gives Unknown here, where Unity has a member for
    /// each language it supports.
    /// </summary>
    public enum SystemLanguage { English, Japanese, Unknown }

    public static class Application
    {
        public static int loadedLevel { get { return Engine.loadedLevel; } }
        public static string loadedLevelName { get { return Engine.loadedLevelName; } }
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }

        public static SystemLanguage systemLanguage
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "ja": return SystemLanguage.Japanese;
                    case "en": return SystemLanguage.English;
                    default: return SystemLanguage.Unknown;
                }
            }
        }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 640;
        public static int height { get; private set; } = 960;
        /// <summary>
        /// The new size applies at once, while Unity switches only when the current frame ends.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
    }

    // Kept in the file that PLAYERPREFS names, else one in the user's home.
    public static class PlayerPrefs
    {
        static string FilePath
        {
            get
            {
                return Environment.GetEnvironmentVariable("PLAYERPREFS")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".playerprefs.json");
            }
        }

        static Dictionary<string, double> Read()
        {
            return File.Exists(FilePath) ? JsonConvert.DeserializeObject<Dictionary<string, double>>(File.ReadAllText(FilePath)) : new Dictionary<string, double>();
        }

        static void Write(string key, double value)
        {
            // Each set reads and rewrites the whole file at once, while Unity keeps changes in
            // memory until Save or quit.
            var prefs = Read();
            prefs[key] = value;
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(prefs));
        }

        public static int GetInt(string key, int defaultValue = 0) { return Read().TryGetValue(key, out var v) ? (int)v : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f) { return Read().TryGetValue(key, out var v) ? (float)v : defaultValue; }
        public static void SetInt(string key, int value) { Write(key, value); }
        public static void SetFloat(string key, float value) { Write(key, value); }
    }

    // Reads <path>.json under the output's Resources folder: an asset {"type": ..., fields} or a
    // prefab {"name", "components": {"Type": {fields}}, "children": [...]} in no scene.
    public static class Resources
    {
        public static Object Load(string path)
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (!File.Exists(file)) return null;
            var json = JObject.Parse(File.ReadAllText(file));
            if (json["type"] == null) return Prefab(json);
            var asset = (Object)Activator.CreateInstance(FindType((string)json["type"]), true);
            Populate(asset, json);
            return asset;
        }

        static GameObject Prefab(JObject json)
        {
            var go = new GameObject((string)json["name"], false);
            foreach (var p in ((JObject)json["components"])?.Properties() ?? Enumerable.Empty<JProperty>())
                Populate(go.AddComponent(FindType(p.Name)), (JObject)p.Value);
            foreach (JObject child in json["children"] ?? new JArray()) Prefab(child).transform.SetParent(go.transform);
            return go;
        }

        static void Populate(object target, JObject json)
        {
            foreach (var p in json.Properties())
            {
                var f = Engine.Field(target.GetType(), p.Name);
                f?.SetValue(target, p.Value.ToObject(f.FieldType));
            }
        }

        static Type FindType(string name)
        {
            return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name) ?? a.GetType("UnityEngine." + name)).First(t => t != null);
        }
    }

    public class AndroidJavaObject
    {
        readonly string _className;
        public AndroidJavaObject(string className, params object[] args) { _className = className; }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log("AndroidJavaObject " + _className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }
    }
}
