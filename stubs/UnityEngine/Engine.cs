// The stand-in's own engine loop (not a Unity class): the build list, the scene, the player's clicks
// and keys, and the frames that call the scripts' messages as Unity does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<(string name, Action build)> Levels = new List<(string name, Action build)>();
        public static readonly List<GameObject> Scene = new List<GameObject>();
        public static readonly List<string> Log = new List<string>();
        public static readonly List<string> Drew = new List<string>();
        public static string PrefsPath = "PlayerPrefs.txt";
        public static bool Quit;
        internal static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        internal static int pendingLevel = -1;
        internal static KeyCode? key;
        static bool clicked;
        static float clickX, clickY;

        // A new run: saved prefs read back, time and volume as at start, the first level built.
        public static void Launch()
        {
            Quit = false;
            Log.Clear();
            Time.timeScale = 1;
            Time.time = 0;
            AudioListener.volume = 1;
            PlayerPrefs.Read();
            Load(0);
        }

        static void Load(int index)
        {
            Scene.Clear();
            destroys.Clear();
            pendingLevel = -1;
            Application.loadedLevel = index;
            Time.timeSinceLevelLoad = 0;
            Levels[index].build();
        }

        public static void Click(float x, float y)
        {
            clicked = true;
            clickX = x;
            clickY = y;
        }

        public static void Press(KeyCode pressed)
        {
            key = pressed;
        }

        internal static bool Hit(Rect position)
        {
            if (!clicked || !position.Contains(clickX, clickY)) return false;
            clicked = false;
            return true;
        }

        public static void Frame()
        {
            if (Quit) return;
            Time.deltaTime = Time.timeScale / 30f;
            Time.time += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;
            foreach (Component component in Components().Where(c => c.stage == 0))
            {
                component.stage = 1;
                Call(component, "Awake");
            }
            foreach (Component component in Components().Where(c => c.stage == 1))
            {
                component.stage = 2;
                Call(component, "Start");
            }
            foreach (Component component in Components()) Call(component, "Update");
            Drew.Clear();
            foreach (Component component in Components()) Call(component, "OnGUI");
            clicked = false;
            key = null;
            foreach (KeyValuePair<Object, float> due in destroys.Where(d => d.Value <= Time.time).ToList())
            {
                destroys.Remove(due);
                Scene.Remove(due.Key as GameObject);
            }
            if (pendingLevel >= 0) Load(pendingLevel);
        }

        static List<Component> Components()
        {
            return Scene.SelectMany(g => g.components).ToList();
        }

        // A message is a method found by name, private or not. As in Unity, an exception in a
        // script goes to the log and the frame goes on.
        internal static bool Call(Component component, string message, params object[] args)
        {
            MethodInfo method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return false;
            try
            {
                method.Invoke(component, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Log.Add(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
            return true;
        }
    }
}
