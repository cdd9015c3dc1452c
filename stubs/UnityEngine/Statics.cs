// Stand-in for Unity 4's UnityEngine: time, screen, application, saved prefs, input, audio and
// resources, with only the members that src/ calls. Engine.cs moves them on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// Always 1280 by 720 here, while Unity reports the real screen or window size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(string name)
        {
            LoadLevel(Engine.Levels.FindIndex(level => level.name == name));
        }

        // The level is built at the end of the frame.
        public static void LoadLevel(int index)
        {
            if (index >= 0 && index < Engine.Levels.Count) Engine.pendingLevel = index;
            else Engine.Log.Add("Level " + index + " couldn't be loaded because it is not in the build list");
        }

        public static void Quit()
        {
            Engine.Quit = true;
        }

        public static void OpenURL(string url)
        {
            // Only logs the address. Unity opens it in the browser or store.
            Engine.Log.Add("OpenURL " + url);
        }
    }

    // Kept in the file Engine.PrefsPath: Save writes it, a launch reads it.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> keys = new Dictionary<string, string>();

        public static int GetInt(string key, int defaultValue)
        {
            string value;
            int number;
            return keys.TryGetValue(key, out value) && int.TryParse(value, out number) ? number : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            keys[key] = value.ToString();
        }

        public static string GetString(string key, string defaultValue)
        {
            string value;
            return keys.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            keys[key] = value;
        }

        /// <summary>
        /// Prefs reach the file only here. Unity also writes them when the application quits, which
        /// Application.Quit here does not do.
        /// </summary>
        public static void Save()
        {
            File.WriteAllLines(Engine.PrefsPath, keys.Select(pair => pair.Key + "\t" + pair.Value));
        }

        internal static void Read()
        {
            keys = new Dictionary<string, string>();
            if (!File.Exists(Engine.PrefsPath)) return;
            foreach (string line in File.ReadAllLines(Engine.PrefsPath))
            {
                string[] pair = line.Split('\t');
                keys[pair[0]] = pair[1];
            }
        }
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.key == key;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Resources
    {
        // A blank texture of that name where src/Resources/NAME.png was copied to the output.
        public static Object Load(string path)
        {
            if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"))) return null;
            return new Texture2D { name = path };
        }
    }
}
