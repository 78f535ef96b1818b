// Stand-in for the Unity engine (not the real one): time, screen, input, saved preferences and the
// device's calls. The host sets the input for each frame; what the scripts ask of the device is
// recorded for the host to print.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RuntimePlatform { IPhonePlayer, Android }
    public enum ThreadPriority { Low, BelowNormal, Normal, High }
    public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }
    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode { None, C, L, M, Escape, Home, LeftControl }
    public enum iPhoneMovieControlMode { Full, Minimal, CancelOnTouch, Hidden }
    public enum iPhoneMovieScalingMode { None, AspectFit, AspectFill, Fill }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public static class Screen
    {
        /// <summary>
        /// In this stub the size starts at 480 by 320 and can be set, unlike Unity, where it
        /// reports the real screen and is read-only.
        /// </summary>
        public static int width = 480, height = 320;
        public static ScreenOrientation orientation;
    }

    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, object> prefs = new SortedDictionary<string, object>(StringComparer.Ordinal);
        public static IEnumerable<KeyValuePair<string, object>> All { get { return prefs; } }
        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
        public static void DeleteKey(string key) { prefs.Remove(key); }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static int GetInt(string key) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : 0; }
        public static float GetFloat(string key) { object v; return prefs.TryGetValue(key, out v) && v is float ? (float)v : 0; }
        public static string GetString(string key) { object v; return prefs.TryGetValue(key, out v) && v is string ? (string)v : ""; }
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly List<Touch> fingers = new List<Touch>();
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static Vector2? click;

        public static Vector3 acceleration;
        public static DeviceOrientation deviceOrientation;
        public static int touchCount { get { return fingers.Count; } }
        public static Touch[] touches { get { return fingers.ToArray(); } }
        public static Touch GetTouch(int index) { return fingers[index]; }
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKey(string name) { return held.Contains(Key(name)); }
        public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
        public static bool GetKeyDown(string name) { return pressed.Contains(Key(name)); }
        /// <summary>
        /// An axis that is not set reads 0 here, unlike Unity, which throws for an axis that is not
        /// defined.
        /// </summary>
        public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0; }

        static KeyCode Key(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name, true); }

        // For the host: a finger at pixel x, y from the bottom left.
        public static void AddTouch(float x, float y, TouchPhase phase) { fingers.Add(new Touch { position = new Vector2(x, y), phase = phase }); }
        // For the host: a key held, and pressed in the next frame only.
        public static void PressKey(string name) { held.Add(Key(name)); pressed.Add(Key(name)); }
        public static void SetAxis(string name, float value) { axes[name] = value; }
        // For the host: a click at pixel x, y from the top left, for the next frame's GUI.
        public static void Click(float x, float y) { click = new Vector2(x, y); }
        // Lifts the fingers, keys and axes.
        public static void Lift() { fingers.Clear(); held.Clear(); pressed.Clear(); axes.Clear(); click = null; }

        // The click, used up by the first control whose screen rect holds it.
        internal static bool UseClick(Rect screenRect, out Vector2 at)
        {
            at = click ?? default(Vector2);
            if (!click.HasValue || !screenRect.Contains(at)) return false;
            click = null;
            return true;
        }
        internal static void EndFrame() { pressed.Clear(); click = null; }
    }

    public static class Application
    {
        public static int loadedLevel;
        public static RuntimePlatform platform = RuntimePlatform.IPhonePlayer;
        public static ThreadPriority backgroundLoadingPriority;
        public static void LoadLevel(int index) { Engine.RequestLevel(index); }
        public static void LoadLevelAsync(string name) { Engine.RequestLevel(Engine.LevelIndex(name)); }
        public static void OpenURL(string url) { Engine.Report("url " + url); }
        /// <summary>
        /// Quit only records "quit" for the host, unlike Unity, which closes the player. OpenURL
        /// likewise records the link instead of opening it.
        /// </summary>
        public static void Quit() { Engine.Report("quit"); }
    }

    public static class iPhoneUtils
    {
        public static void PlayMovie(string path, Color background, iPhoneMovieControlMode controlMode, iPhoneMovieScalingMode scalingMode)
        {
            Engine.Report("movie " + path);
        }
    }

    public static class iPhoneKeyboard
    {
        public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeRight, autorotateToLandscapeLeft;
    }

    public static class iPhoneSettings
    {
        public static bool screenCanDarken = true;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        /// <summary>
        /// DrawRay does nothing here, unlike Unity, which draws the ray in the editor's Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 direction, Color color) { }
    }
}
