// Stand-in for the engine's Java bridge (AndroidJavaClass, AndroidJavaObject) and for the engine's
// side of UnityPlayer.UnitySendMessage. Java classes are C# classes of the same full name in the
// loaded assemblies; fields, properties and methods are reached by reflection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message) { }
    }

    public class AndroidJavaObject
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic;
        internal readonly Type m_Type;
        internal readonly object m_Object;

        internal AndroidJavaObject(Type type, object obj) { m_Type = type; m_Object = obj; }

        public AndroidJavaObject(string className, params object[] args)
        {
            m_Type = FindClass(className);
            m_Object = Activator.CreateInstance(m_Type, Unwrap(args));
        }

        internal static Type FindClass(string className)
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = a.GetType(className.Replace('/', '.'));
                if (t != null) return t;
            }
            throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
        }

        static object[] Unwrap(object[] args)
        {
            return (args ?? new object[] { null }).Select(a => a is AndroidJavaObject j ? j.m_Object : a).ToArray();
        }

        static T Wrap<T>(object value)
        {
            if (typeof(T) == typeof(AndroidJavaObject))
                return value == null ? default(T) : (T)(object)new AndroidJavaObject(value.GetType(), value);
            return value == null ? default(T) : value is T t ? t : (T)Convert.ChangeType(value, typeof(T));
        }

        object Invoke(BindingFlags scope, string methodName, object[] args)
        {
            object[] values = Unwrap(args);
            // Methods are matched by name and parameter count only, so the first overload with
            // that count is called whatever the argument types are, while Unity picks the Java
            // method by the signature its arguments give.
            MethodInfo m = m_Type.GetMethods(Any | scope).FirstOrDefault(x => x.Name == methodName
                && x.GetParameters().Length == values.Length);
            if (m == null) throw new AndroidJavaException("java.lang.NoSuchMethodError: " + methodName);
            try { return m.Invoke(m_Object, values); }
            catch (TargetInvocationException e) { throw new AndroidJavaException(e.InnerException.Message); }
        }

        object Field(BindingFlags scope, string fieldName)
        {
            FieldInfo f = m_Type.GetField(fieldName, Any | scope);
            if (f == null) throw new AndroidJavaException("java.lang.NoSuchFieldError: " + fieldName);
            return f.GetValue(m_Object);
        }

        public void Call(string methodName, params object[] args) { Invoke(BindingFlags.Instance, methodName, args); }
        public T Call<T>(string methodName, params object[] args) { return Wrap<T>(Invoke(BindingFlags.Instance, methodName, args)); }
        public T GetStatic<T>(string fieldName) { return Wrap<T>(Field(BindingFlags.Static, fieldName)); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(FindClass(className), null) { }
    }

    public static partial class Host
    {
        static readonly Queue<string[]> s_JavaMessages = new Queue<string[]>();

        /// <summary>The engine's end of UnityPlayer.UnitySendMessage: the message is queued and sent
        /// (GameObject.Find(objectName).SendMessage) at the start of the next frame, on the main thread.</summary>
        public static void UnitySendMessage(string objectName, string methodName, string message)
        {
            s_JavaMessages.Enqueue(new[] { objectName, methodName, message });
        }

        internal static void SendJavaMessages(bool clear)
        {
            int n = clear ? 0 : s_JavaMessages.Count;
            for (int i = 0; i < n; i++)
            {
                string[] m = s_JavaMessages.Dequeue();
                GameObject go = GameObject.Find(m[0]);
                if (go != null) go.SendMessage(m[1], m[2]);
                else Debug.LogError("UnitySendMessage: object " + m[0] + " not found");
            }
            if (clear) s_JavaMessages.Clear();
        }
    }
}
