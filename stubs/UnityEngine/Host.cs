// Stand-in for the engine's player loop: the host's side, for the example program and the tests.
// Frame(deltaTime) plays one frame in Unity's order; Clear() resets the world; the input of the
// next frame and the screen size are set here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static partial class Host
    {
        internal static readonly List<GameObject> s_GameObjects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> s_PendingDestroy = new List<KeyValuePair<Object, float>>();
        static float s_FixedAccumulator;

        /// <summary>Everything Debug wrote, as "Log: ...", "Warning: ...", "Error: ..." or "Exception: ...".</summary>
        public static readonly List<string> Logs = new List<string>();
        /// <summary>Exceptions the engine caught in messages and coroutines (Unity logs them and goes on).</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();
        public static bool QuitRequested { get { return Application.s_QuitRequested; } }

        public static void KeyDown(KeyCode key) { Input.s_KeysDown.Add(key); }
        public static void MouseDown(int button = 0) { Input.s_MouseDown[button] = true; }
        public static void MouseUp(int button = 0) { Input.s_MouseUp[button] = true; }
        public static void MousePosition(Vector3 position) { Input.s_MousePosition = position; }
        public static void SetScreen(int width, int height) { Screen.s_Width = width; Screen.s_Height = height; }

        /// <summary>Runs frames of the given length for the given number of seconds (at least one).</summary>
        public static void Run(float seconds, float deltaTime = 1f / 30f)
        {
            int n = Math.Max(1, (int)Math.Ceiling(seconds / deltaTime - 1e-4));
            for (int i = 0; i < n; i++) Frame(deltaTime);
        }

        /// <summary>One frame: Start, FixedUpdate, Update, coroutines, Invoke, LateUpdate, OnGUI,
        /// rendering, end-of-frame coroutines, then the objects destroyed in the frame go.</summary>
        public static void Frame(float deltaTime)
        {
            Time.s_DeltaTime = deltaTime * Time.timeScale;
            Time.s_Time += Time.s_DeltaTime;
            Time.s_FrameCount++;
            ProcessDestroys();
            SendJavaMessages(false);

            foreach (MonoBehaviour b in Live())
            {
                if (b.m_Started || !b.isActiveAndEnabled) continue;
                b.m_Started = true;
                CallMessage(b, "Start", null, false);
            }
            s_FixedAccumulator += Time.s_DeltaTime;
            while (s_FixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0f)
            {
                s_FixedAccumulator -= Time.fixedDeltaTime;
                Time.s_InFixed = true;
                try { Each("FixedUpdate"); } finally { Time.s_InFixed = false; }
            }
            Each("Update");
            StepCoroutines(false);
            foreach (MonoBehaviour b in Live())
            {
                if (b.m_Invokes.Count == 0 || !b.gameObject.activeInHierarchy) continue;
                foreach (Invocation i in b.m_Invokes.ToArray())
                {
                    if (Time.time < i.Time || !b.m_Invokes.Contains(i)) continue;
                    b.m_Invokes.Remove(i);
                    if (!CallMessage(b, i.Method, null, false))
                        Debug.LogError("Trying to Invoke method: " + b.GetType().Name + "." + i.Method + " couldn't be called.");
                    if (b.m_Destroyed) break;
                }
            }
            Each("LateUpdate");
            Each("OnGUI");
            RenderImages();
            RebuildCanvases();
            StepCoroutines(true);
            ProcessDestroys();
            Input.EndFrame();
        }

        /// <summary>Cameras render: OnRenderImage of their enabled components.</summary>
        static partial void RenderImages();

        static MonoBehaviour[] Live()
        {
            s_Behaviours.RemoveAll(b => b.m_Destroyed);
            return s_Behaviours.ToArray();
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour b in Live())
                if (b.m_Started && b.isActiveAndEnabled) CallMessage(b, message, null, false);
        }

        static void StepCoroutines(bool endOfFrame)
        {
            foreach (MonoBehaviour b in Live())
                foreach (Coroutine c in b.m_Coroutines.ToArray())
                    if (c.WaitsForEndOfFrame == endOfFrame && !c.m_Done && c.Ready) c.Step();
        }

        static void ProcessDestroys()
        {
            foreach (var pair in s_PendingDestroy.ToArray())
            {
                if (pair.Value > Time.time) continue;
                s_PendingDestroy.Remove(pair);
                if (pair.Key) pair.Key.DestroyNow();
            }
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            s_PendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void Track(MonoBehaviour b) { if (!s_Behaviours.Contains(b)) s_Behaviours.Add(b); }

        /// <summary>Destroys everything and resets Time, Input, Screen and the stand-in's statics.</summary>
        public static void Clear()
        {
            foreach (GameObject go in s_GameObjects.ToArray())
                if (go.transform.m_Parent == null) go.DestroyNow();
            s_GameObjects.Clear();
            s_Behaviours.Clear();
            s_PendingDestroy.Clear();
            s_FixedAccumulator = 0f;
            Time.Reset();
            Input.Reset();
            SetScreen(1280, 720);
            Application.s_QuitRequested = false;
            Logs.Clear();
            Exceptions.Clear();
            Movies.Clear();
            SendJavaMessages(true);
        }

        internal static void Write(LogType type, object message)
        {
            string line = type + ": " + (message == null ? "Null" : message.ToString());
            Logs.Add(line);
            if (message is Exception ex) Exceptions.Add(ex);
        }

        static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();

        /// <summary>The instance method of that name (any access, base classes too) with that many parameters.</summary>
        internal static MethodInfo FindMessage(Type type, string name, int parameters)
        {
            string key = type.FullName + ":" + name + ":" + parameters;
            if (s_Methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters && !m.IsGenericMethod);
            s_Methods[key] = found;
            return found;
        }

        /// <summary>Calls a message by name, as the engine does: exceptions are logged, an IEnumerator
        /// result runs as a coroutine. With a value (or for SendMessage) a one-parameter form is taken too.</summary>
        internal static bool CallMessage(Component c, string name, object value, bool allowParameter)
        {
            Type type = c.GetType();
            MethodInfo m = null;
            object[] args = null;
            if (value != null || allowParameter)
            {
                m = FindMessage(type, name, 1);
                if (m != null && (value == null ? !m.GetParameters()[0].ParameterType.IsValueType : m.GetParameters()[0].ParameterType.IsInstanceOfType(value)))
                    args = new[] { value };
                else m = null;
            }
            if (m == null) m = FindMessage(type, name, 0);
            if (m == null) return false;
            try
            {
                object result = m.Invoke(c, args);
                if (result is IEnumerator e && c is MonoBehaviour mb && !mb.m_Destroyed && mb.gameObject.activeInHierarchy) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
            return true;
        }

        internal sealed class Invocation
        {
            public readonly string Method;
            public float Time;
            public Invocation(string method, float time) { Method = method; Time = time; }
        }
    }
}
