// Stand-in for the Unity engine (written from what the scripts call, not Unity's code): the
// Android player's application, saved settings, JSON and the Java activity.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        Android
    }

    public static class Application
    {
        /// <summary>The stand-in plays the Android player this app is built for.</summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;

        /// <summary>Set by the host; the current folder by default.</summary>
        public static string persistentDataPath { get; set; } = ".";
    }

    /// <summary>Settings kept in a file in Application.persistentDataPath, so they outlive a restart.</summary>
    public static class PlayerPrefs
    {
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, string> Read()
        {
            return File.Exists(FilePath)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                : new Dictionary<string, string>();
        }

        static void Write(string key, string value)
        {
            Dictionary<string, string> prefs = Read();
            prefs[key] = value;
            File.WriteAllText(FilePath, JsonSerializer.Serialize(prefs));
        }

        public static bool HasKey(string key) => Read().ContainsKey(key);

        public static int GetInt(string key) => Read().TryGetValue(key, out string value) && int.TryParse(value, out int number) ? number : 0;

        public static void SetInt(string key, int value) => Write(key, value.ToString());

        public static void SetString(string key, string value) => Write(key, value);
    }

    /// <summary>Public fields of serializable classes, handed on to System.Text.Json.</summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
        };

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);

        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }

    /// <summary>
    /// The app's Java activity: each call prints one line "java: method(args)" and goes no
    /// further. No reply ever comes back, so no purchase is ever confirmed.
    /// </summary>
    public class AndroidJavaObject
    {
        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine("java: " + methodName + "(" + string.Join(", ", args) + ")");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }

        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject();
    }
}
