// Stand-in for Unity's runtime services (UnityEngine): Time, Input, Application with its scene
// loads, PlayerPrefs, QualitySettings and Debug.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime
        {
            get { return 0.1f; }
        }

        internal static float time;
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

        /// <summary>
        /// True during the one frame after the host released the key.
        /// </summary>
        public static bool GetKeyUp(KeyCode key)
        {
            return keysUp.Contains(key);
        }
    }

    public class AsyncOperation
    {
        internal int sceneIndex;
        public bool allowSceneActivation = true;

        /// <summary>
        /// Stays at 0.9 until the scene is allowed to activate, as Unity reports a held load.
        /// </summary>
        public float progress
        {
            get { return 0.9f; }
        }
    }

    public static class Application
    {
        /// <summary>
        /// The scene loads at the end of the current frame.
        /// </summary>
        public static void LoadLevel(int index)
        {
            Engine.levelToLoad = index;
        }

        /// <summary>
        /// The scene loads at the end of the first frame in which allowSceneActivation is true.
        /// </summary>
        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            AsyncOperation load = new AsyncOperation();
            load.sceneIndex = Array.IndexOf(SceneManager.sceneNames, levelName);
            Engine.loads.Add(load);
            return load;
        }

        public static void Quit()
        {
            Engine.quit = true;
        }
    }

    /// <summary>
    /// Kept in a plain text file in the working folder, one "key, type, value" line each, so the
    /// next run sees what this one saved.
    /// </summary>
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.txt";
        private static Dictionary<string, object> prefs;

        private static Dictionary<string, object> Prefs()
        {
            if (prefs == null)
            {
                prefs = new Dictionary<string, object>();
                if (File.Exists(FileName))
                {
                    foreach (string line in File.ReadAllLines(FileName))
                    {
                        string[] cells = line.Split('\t');
                        prefs[cells[0]] = cells[1] == "int" ? int.Parse(cells[2]) : cells[1] == "float" ? float.Parse(cells[2], CultureInfo.InvariantCulture) : (object)cells[2];
                    }
                }
            }
            return prefs;
        }

        private static void Set(string key, object value)
        {
            Prefs()[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> pref in prefs)
            {
                string type = pref.Value is int ? "int" : pref.Value is float ? "float" : "string";
                lines.Add(pref.Key + "\t" + type + "\t" + Convert.ToString(pref.Value, CultureInfo.InvariantCulture));
            }
            File.WriteAllLines(FileName, lines);
        }

        private static T Get<T>(string key, T missing)
        {
            return Prefs().TryGetValue(key, out object value) && value is T found ? found : missing;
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
            return Get(key, 0);
        }

        public static float GetFloat(string key)
        {
            return Get(key, 0f);
        }

        public static string GetString(string key)
        {
            return Get(key, "");
        }

        public static bool HasKey(string key)
        {
            return Prefs().ContainsKey(key);
        }

        public static void DeleteAll()
        {
            Prefs().Clear();
            File.Delete(FileName);
        }
    }

    public static class QualitySettings
    {
        private static int level;

        public static void SetQualityLevel(int index)
        {
            level = index;
        }

        public static int GetQualityLevel()
        {
            return level;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
