// Stand-in for the Unity player (UnityEngine): the scene list, the frame loop that calls the
// scripts, Application and PlayerPrefs. Scenes are built by the host, not read from Unity files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        /// <summary>Scenes by build index: the name and what sets up its objects.</summary>
        public static (string name, Action build)[] scenes;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, float left)> doomed = new List<(Object, float)>();
        internal static int next = -1;
        public static bool quit;

        /// <summary>Replaces the scene's objects with those of scene index and wakes its active scripts.</summary>
        public static void Load(int index)
        {
            objects.Clear();
            doomed.Clear();
            next = -1;
            Application.loadedLevel = index;
            Application.loadedLevelName = scenes[index].name;
            scenes[index].build();
            Console.WriteLine($"scene {index} \"{scenes[index].name}\" loaded");
            foreach (var b in Scripts())
                b.Send("Awake");
        }

        static MonoBehaviour[] Scripts() => Object.FindObjectsOfType<MonoBehaviour>();

        /// <summary>Runs one frame: Start on scripts not yet started, Update on all, then the pending destroys and load.</summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            foreach (var b in Scripts())
                if (!b.started && b.isActiveAndEnabled)
                {
                    b.started = true;
                    b.Send("Start");
                }
            foreach (var b in Scripts())
                if (b.isActiveAndEnabled)
                    b.Send("Update");
            Input.pressed.Clear();
            for (int i = doomed.Count - 1; i >= 0; i--)
            {
                var (obj, left) = doomed[i];
                left -= Time.deltaTime;
                doomed[i] = (obj, left);
                if (left <= 0)
                {
                    doomed.RemoveAt(i);
                    (obj as GameObject)?.SetActive(false);
                    objects.Remove(obj as GameObject);
                }
            }
            if (next >= 0)
                Load(next);
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(int index) => PlayerLoop.next = index;
        public static void Quit() => PlayerLoop.quit = true;
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }

    /// <summary>Held in memory; read from the host's file and written back by Save when the player quits.</summary>
    public static class PlayerPrefs
    {
        public static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();
        static string path;

        public static void Open(string file)
        {
            path = file;
            values.Clear();
            if (File.Exists(file))
                foreach (var line in File.ReadAllLines(file))
                {
                    var parts = line.Split('=');
                    values[parts[0]] = int.Parse(parts[1]);
                }
        }

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();

        public static void Save()
        {
            if (path != null)
                File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
        }
    }
}
