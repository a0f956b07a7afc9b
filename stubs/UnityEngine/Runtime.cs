// Stand-in for the Unity engine's runtime services: Time, Input, Screen, Application, Debug, Random, the GUI label
// and TextAnchor. Frames and the mouse are what the host (examples/Host) sets through UnityEngine.Engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal static float _frameDelta;
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static float time;
        public static float unscaledDeltaTime;
        public static float realtimeSinceStartup;

        /// <summary>The frame's time times timeScale; inside FixedUpdate, the fixed step.</summary>
        public static float deltaTime
        {
            get { return Engine._inFixedUpdate ? fixedDeltaTime : _frameDelta; }
        }

        internal static void Reset()
        {
            _frameDelta = 0;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
            time = unscaledDeltaTime = realtimeSinceStartup = 0;
        }
    }

    public static class Input
    {
        internal static bool _down;
        internal static bool _previousDown;
        internal static bool _requestedDown;
        public static Vector3 mousePosition;

        /// <summary>
        /// Only button 0 is reported here; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButton(int button)
        {
            return button == 0 && _down;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && _down && !_previousDown;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && !_down && _previousDown;
        }
    }

    public struct Resolution
    {
        public int width;
        public int height;
    }

    public static class Screen
    {
        internal static int _width = 1920;
        internal static int _height = 1080;
        public static bool fullScreen;

        public static int width
        {
            get { return _width; }
        }

        public static int height
        {
            get { return _height; }
        }

        public static Resolution currentResolution
        {
            get { return new Resolution { width = _width, height = _height }; }
        }

        /// <summary>
        /// The new size applies at once here; Unity switches resolution only when the current frame
        /// ends.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            _width = width;
            _height = height;
            fullScreen = fullscreen;
        }
    }

    public static class Application
    {
        /// <summary>
        /// Only sets a flag; Unity closes the running player.
        /// </summary>
        public static void Quit()
        {
            Engine.QuitRequested = true;
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Log and LogWarning discard the message, unlike Unity, which writes it to the console;
        /// only LogError records it.
        /// </summary>
        public static void Log(object message)
        {
        }

        public static void LogWarning(object message)
        {
        }

        public static void LogError(object message)
        {
            Engine.Errors.Add(Convert.ToString(message));
        }
    }

    public static class Random
    {
        internal static System.Random _random = new System.Random();

        /// <summary>The int form excludes max, as in Unity.</summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : _random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (float)_random.NextDouble() * (max - min);
        }
    }

    public enum TextAnchor
    {
        UpperLeft
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    /// <summary>No rendering: labels drawn in OnGUI are kept as text for the frame.</summary>
    public static class GUI
    {
        internal static readonly List<string> _labels = new List<string>();

        public static IList<string> Labels
        {
            get { return _labels; }
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            _labels.Add(text);
        }
    }
}
