// Stand-in for the Unity engine: the frame loop, time, input, settings store, scenes and the
// application's own settings. Engine is the host's handle on it, where the editor would be.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static bool inFrame;
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Every object of the current scene, active or not.</summary>
        public static IReadOnlyList<GameObject> scene => objects;

        /// <summary>
        /// One frame: Awake, then Start, for behaviours not yet run, then triggers, Update and
        /// LateUpdate; a scene loaded during the frame replaces this one at its end.
        /// </summary>
        public static void Frame()
        {
            inFrame = true;
            List<MonoBehaviour> live = objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in live.Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            foreach (MonoBehaviour behaviour in live.Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            Physics.SendTriggers();
            live.ForEach(b => Send(b, "Update"));
            live.ForEach(b => Send(b, "LateUpdate"));
            Input.buttonsDown.Clear();
            inFrame = false;
            SceneManagement.SceneManager.LoadPending();
        }

        /// <summary>Calls the message method, private or public, that the behaviour declares.</summary>
        internal static void Send(Component component, string message, params object[] args)
        {
            (Type, string) key = (component.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo method))
            {
                messages[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime => timeScale / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        /// <summary>Set by Quit; the host ends on it.</summary>
        public static bool quitRequested;
        public static void Quit() => quitRequested = true;
    }

    public static class Screen
    {
        public static int width, height;
        public static bool fullScreen;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public enum CursorLockMode { None, Locked, Confined }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
    }

    /// <summary>Axes and buttons as the host sets them.</summary>
    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<string> buttonsDown = new HashSet<string>();

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
        public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);

        /// <summary>Holds the axis at this value until it is set again.</summary>
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        /// <summary>The button is down for the next frame only.</summary>
        public static void PressButton(string buttonName) => buttonsDown.Add(buttonName);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>From min to max, max left out.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    /// <summary>Settings kept in a small file in the working folder, so they last between runs.</summary>
    public static class PlayerPrefs
    {
        public const string path = "PlayerPrefs.txt";

        public static int GetInt(string key, int defaultValue = 0) =>
            Read().TryGetValue(key, out string text) && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? value : defaultValue;

        public static float GetFloat(string key) =>
            Read().TryGetValue(key, out string text) && float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float value) ? value : 0;

        public static void SetInt(string key, int value) => Write(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Write(key, value.ToString(CultureInfo.InvariantCulture));

        static Dictionary<string, string> Read() => !File.Exists(path) ? new Dictionary<string, string>()
            : File.ReadAllLines(path).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1]);

        static void Write(string key, string text)
        {
            Dictionary<string, string> values = Read();
            if (values.TryGetValue(key, out string old) && old == text)
            {
                return;
            }
            values[key] = text;
            File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string pending;

        /// <summary>The host names the code that builds a scene, as the editor's build list does.</summary>
        public static void Register(string sceneName, Action build) => builders[sceneName] = build;

        /// <summary>During a frame the scene replaces the current one at its end; outside one, at once.</summary>
        public static void LoadScene(string sceneName)
        {
            pending = sceneName;
            if (!Engine.inFrame)
            {
                LoadPending();
            }
        }

        internal static void LoadPending()
        {
            if (pending == null)
            {
                return;
            }
            Action build = builders[pending];
            pending = null;
            Engine.objects.Clear();
            build();
        }
    }
}
