// Stand-in for the engine's runtime services: Time, Input, Screen, Debug, Application, SystemInfo.
// Their values come from the host (UnityEngine.Host), which plays the engine's frame loop.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }

    public static class Time
    {
        internal static float s_DeltaTime, s_Time;
        internal static int s_FrameCount;
        internal static bool s_InFixed;
        static float s_TimeScale = 1f;

        public static float deltaTime { get { return s_InFixed ? fixedDeltaTime : s_DeltaTime; } }
        public static float time { get { return s_Time; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get { return s_FrameCount; } }
        public static float timeScale
        {
            get { return s_TimeScale; }
            set { if (value < 0f) throw new ArgumentException("Time.timeScale is out of range."); s_TimeScale = value; }
        }

        internal static void Reset()
        {
            s_DeltaTime = s_Time = 0f;
            s_FrameCount = 0; s_TimeScale = 1f; fixedDeltaTime = 0.02f; s_InFixed = false;
        }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        LeftShift = 304, Menu = 319, Mouse0 = 323, Mouse1, Mouse2,
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>();
        internal static readonly bool[] s_MouseDown = new bool[3], s_MouseUp = new bool[3];
        internal static Vector3 s_MousePosition;

        public static Vector3 mousePosition { get { return s_MousePosition; } }
        public static bool GetKeyDown(KeyCode key) { return s_KeysDown.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return s_MouseDown[button]; }
        public static bool GetMouseButtonUp(int button) { return s_MouseUp[button]; }

        /// <summary>Ends the frame: what went down or up is only seen in the frame it happened.</summary>
        internal static void EndFrame()
        {
            s_KeysDown.Clear();
            for (int i = 0; i < 3; i++) { s_MouseDown[i] = false; s_MouseUp[i] = false; }
        }
        internal static void Reset()
        {
            EndFrame();
            s_MousePosition = Vector3.zero;
        }
    }

    public static class Screen
    {
        internal static int s_Width = 1280, s_Height = 720;
        public static int width { get { return s_Width; } }
        public static int height { get { return s_Height; } }
    }

    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Debug
    {
        public static void Log(object message) { Host.Write(LogType.Log, message); }
        /// <summary>
        /// The context is ignored here, whereas Unity uses it to point to that object from the
        /// console entry.
        /// </summary>
        public static void Log(object message, Object context) { Host.Write(LogType.Log, message); }
        public static void LogWarning(object message) { Host.Write(LogType.Warning, message); }
        public static void LogWarning(object message, Object context) { Host.Write(LogType.Warning, message); }
        public static void LogError(object message) { Host.Write(LogType.Error, message); }
        public static void LogError(object message, Object context) { Host.Write(LogType.Error, message); }
        public static void LogException(Exception exception) { Host.Write(LogType.Exception, exception); }
        /// <summary>
        /// The DrawLine and DrawRay methods draw nothing here, unlike Unity, which shows the lines
        /// in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Application
    {
        internal static bool s_QuitRequested;
        public static void Quit() { s_QuitRequested = true; }
        /// <summary>
        /// Always true here, unlike Unity, where it is false in edit mode.
        /// </summary>
        public static bool isPlaying { get { return true; } }
    }

    public static class SystemInfo
    {
        public static bool supportsImageEffects { get { return true; } }
        /// <summary>
        /// A fixed string for every run, unlike Unity, which gives an identifier for each device.
        /// </summary>
        public static string deviceUniqueIdentifier { get { return "stand-in-device"; } }
    }

    public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }

    /// <summary>No video: a movie played full screen is recorded by its path (Host.Movies).</summary>
    public static class Handheld
    {
        public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) { Host.Movies.Add(path); }
    }

    public static partial class Host
    {
        /// <summary>The paths of the movies played full screen.</summary>
        public static readonly List<string> Movies = new List<string>();
    }
}
