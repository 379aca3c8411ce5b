// Stand-in for the Unity engine, not the engine itself: the frame loop, scenes, time, quitting and
// PlayerPrefs, kept in the plain text file PlayerPrefs.txt in the working folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        public static string scene, loading;
        public static bool quit;

        // The components of type T on the scene's objects.
        internal static List<T> All<T>() => objects.SelectMany(o => o.components).OfType<T>().ToList();
        static List<MonoBehaviour> Scripts() => All<MonoBehaviour>();

        // One frame of 0.02 s: Start where due, FixedUpdate and a physics step unless paused, Update,
        // OnGUI, then the removals and the scene load that the frame asked for.
        public static void Frame()
        {
            // Removals and loads wait for the frame's end, so one list of scripts serves all of it.
            var scripts = Scripts();
            foreach (var script in scripts.Where(s => !s.started))
            {
                script.started = true;
                script.Send("Start", null);
            }
            if (Time.timeScale > 0)
            {
                foreach (var script in scripts) script.Send("FixedUpdate", null);
                Physics2D.Step();
            }
            foreach (var script in scripts) script.Send("Update", null);
            GUI.drawn.Clear();
            foreach (var script in scripts) script.Send("OnGUI", null);
            GUI.clicked = null;
            Input.down.Clear();
            foreach (var o in destroyed) Remove(o);
            destroyed.Clear();
            if (loading != null) Load(loading);
        }

        static void Remove(GameObject o)
        {
            if (!objects.Contains(o)) return;
            foreach (var child in o.transform.children) Remove(child.gameObject);
            o.Send("OnDisable");
            objects.Remove(o);
        }

        // Removes the scene before, builds the named one and wakes its scripts.
        public static void Load(string name)
        {
            foreach (var o in objects.ToList()) Remove(o);
            scene = name;
            loading = null;
            SceneManager.scenes[name]();
            foreach (var script in Scripts()) script.Send("Awake", null);
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name) => Engine.loading = name;
        public static void Quit() => Engine.quit = true;
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime => Physics2D.step * timeScale;
    }

    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        // A "key=value" line each, read at first use.
        static Dictionary<string, string> Values => values ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static int GetInt(string key, int defaultValue = 0) =>
            Values.TryGetValue(key, out var v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;

        public static float GetFloat(string key, float defaultValue = 0) =>
            Values.TryGetValue(key, out var v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;

        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, value.ToString(CultureInfo.InvariantCulture));

        static void Set(string key, string value)
        {
            Values[key] = value;
            File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            values = new Dictionary<string, string>();
            File.Delete(file);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    // The scenes the host registers: a name and the code that builds its objects.
    public static class SceneManager
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
    }
}
