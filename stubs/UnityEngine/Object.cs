// Stand-in for the engine's object model: Object (with Unity's null semantics), GameObject,
// Component, Behaviour and MonoBehaviour, and the messages the engine sends them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's object model in plain managed code. Objects count as null once they are
    /// destroyed, and each GameObject keeps an ordered component list whose first entry is its
    /// Transform. Changes to activation walk the hierarchy and drive Awake, OnEnable and OnDisable
    /// through Host. Destroy schedules the removal through Host, while DestroyImmediate tears the
    /// object down at once, children first. Instantiate copies a hierarchy by reflection: it first
    /// builds every object and component, then copies their fields, pointing any reference into the
    /// copied tree at the copy.
    /// </summary>
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    /// <summary>
    /// Only three values exist here, and the enum lacks the Flags attribute. Unity's HideFlags is a
    /// flags enum with single-bit members such as HideInHierarchy and DontSaveInEditor, which these
    /// values combine.
    /// </summary>
    public enum HideFlags { None = 0, HideAndDontSave = 61, DontSave = 52 }

    public partial class Object
    {
        static int s_NextId;
        readonly int m_InstanceId = ++s_NextId;
        internal bool m_Destroyed;
        string m_Name = "";

        public virtual string name { get { return m_Name; } set { m_Name = value; } }
        public HideFlags hideFlags { get; set; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
        public override int GetHashCode() { return m_InstanceId; }
        public override bool Equals(object other) { return other is Object ? this == (Object)other : other == null && !Alive(this); }

        static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.m_Destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool la = Alive(a), lb = Alive(b);
            return la && lb ? ReferenceEquals(a, b) : !la && !lb;
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return Alive(o); }

        /// <summary>Destroyed at the end of the frame, or after t seconds.</summary>
        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (Alive(obj)) Host.ScheduleDestroy(obj, t);
        }
        public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
        /// <summary>
        /// allowDestroyingAssets is ignored here, and for a plain Object the base DestroyNow only
        /// marks it destroyed. Unity refuses to destroy an asset unless this flag is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (Alive(obj)) obj.DestroyNow();
        }
        internal virtual void DestroyNow() { m_Destroyed = true; }
        /// <summary>
        /// Empty body in this stub. Unity keeps the target's root object alive across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
        public static Object[] FindObjectsOfType(Type type)
        {
            var list = new List<Object>();
            foreach (GameObject go in Host.s_GameObjects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) list.Add(go);
                foreach (Component c in go.m_Components) if (type.IsInstanceOfType(c)) list.Add(c);
            }
            return list.ToArray();
        }

        // Instantiate: a deep copy of the hierarchy with the components' serialized fields; references
        // into the copied hierarchy are pointed at the copies, as the engine does.
        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return Instantiate(original, parent, false); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return (T)Clone(original, parent, worldPositionStays, null);
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Clone(original, null, true, t => { t.position = position; t.rotation = rotation; });
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)Clone(original, parent, true, t => { t.position = position; t.rotation = rotation; });
        }
        public static Object Instantiate(Object original) { return Clone(original, null, true, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Clone(original, null, true, t => { t.position = position; t.rotation = rotation; });
        }

        static Object Clone(Object original, Transform parent, bool worldStays, Action<Transform> place)
        {
            if (!Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null) return CloneAsset(original);
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyHierarchy(srcGo, map);
            copy.name = srcGo.name + "(Clone)";
            foreach (var pair in map.ToArray())
                if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
            if (parent != null) copy.transform.SetParent(parent, worldStays);
            place?.Invoke(copy.transform);
            copy.Activate(srcGo.activeSelf);
            return map[original];
        }

        static GameObject CopyHierarchy(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name, false);
            go.m_Active = false;
            go.tag = src.tag;
            go.layer = src.layer;
            map[src] = go;
            foreach (Component c in src.m_Components)
            {
                Component cc = c is Transform ? go.ReplaceTransform(c.GetType()) : go.AttachNew(c.GetType());
                map[c] = cc;
            }
            foreach (Transform child in src.transform.m_Children)
            {
                GameObject cg = CopyHierarchy(child.gameObject, map);
                cg.m_Active = child.gameObject.m_Active;
                cg.transform.SetParent(go.transform, false);
            }
            return go;
        }

        static readonly HashSet<Type> s_EngineBases = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour) };

        internal static void CopyFields(Object src, Object dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != null && !s_EngineBases.Contains(t); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.Name == nameof(Transform.m_Children) || f.Name == nameof(Transform.m_Parent)) continue;
                    if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (f.IsNotSerialized || f.IsInitOnly) continue;
                    // A value that is not an Object, such as a List<int> or a plain serializable
                    // class, is assigned by reference, so the original and the copy share it.
                    // Unity's serializer gives the copy its own deep copy of such values.
                    f.SetValue(dst, Remap(f.GetValue(src), map));
                }
            }
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            Object o = v as Object;
            if (!ReferenceEquals(o, null)) return map.TryGetValue(o, out Object c) ? c : o;
            if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
            {
                Array na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) na.SetValue(Remap(a.GetValue(i), map), i);
                return na;
            }
            if (v is IList l && v.GetType().IsGenericType && typeof(Object).IsAssignableFrom(v.GetType().GetGenericArguments()[0]))
            {
                IList nl = (IList)Activator.CreateInstance(v.GetType());
                foreach (object e in l) nl.Add(Remap(e, map));
                return nl;
            }
            return v;
        }

        static Object CloneAsset(Object original)
        {
            Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
            // Every writable instance field is copied shallowly, including private fields that are
            // not serialized. Unity copies only the serialized fields of an asset such as a
            // ScriptableObject.
            for (Type t = original.GetType(); t != null && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly) f.SetValue(copy, f.GetValue(original));
            copy.name = original.name + "(Clone)";
            return copy;
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// Unity's RequireComponent also has m_Type1 and m_Type2 fields and constructors taking two
        /// or three types. This stub keeps only one type.
        /// </summary>
        public Type m_Type0;
        public RequireComponent(Type t) { m_Type0 = t; }
    }
    [AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

    public sealed partial class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_Active = true;
        Transform m_Transform;
        /// <summary>
        /// A plain field with no range check. In Unity, layer is a property that accepts only
        /// values 0 through 31.
        /// </summary>
        public int layer;
        string m_Tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (Type t in components) AddComponent(t);
        }
        internal GameObject(string name, bool transform)
        {
            this.name = name;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            Host.s_GameObjects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return m_Transform; } }
        /// <summary>
        /// Any string is accepted, and null becomes "Untagged". Unity rejects a tag that is not
        /// defined in the tag manager with an error.
        /// </summary>
        public string tag { get { return m_Tag; } set { m_Tag = value ?? "Untagged"; } }
        public bool CompareTag(string t) { return m_Tag == t; }
        public bool activeSelf { get { return m_Active; } }
        public bool activeInHierarchy
        {
            get { return m_Active && !m_Destroyed && (m_Transform.m_Parent == null || m_Transform.m_Parent.gameObject.activeInHierarchy); }
        }
        [Obsolete] public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value) { Activate(value); }

        internal void Activate(bool value)
        {
            var before = new List<KeyValuePair<GameObject, bool>>();
            Collect(this, before);
            m_Active = value;
            foreach (var pair in before)
            {
                if (pair.Key.activeInHierarchy == pair.Value) continue;
                foreach (Component c in pair.Key.m_Components.ToArray())
                {
                    if (pair.Value) c.OnHierarchyInactive();
                    else c.OnHierarchyActive();
                }
            }
        }
        static void Collect(GameObject go, List<KeyValuePair<GameObject, bool>> list)
        {
            list.Add(new KeyValuePair<GameObject, bool>(go, go.activeInHierarchy));
            foreach (Transform c in go.m_Transform.m_Children) Collect(c.gameObject, list);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return m_Transform;
            if (typeof(RectTransform).IsAssignableFrom(type)) return m_Transform as RectTransform ?? ReplaceTransform(type);
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
            if (RequiresRectTransform(type) && !(m_Transform is RectTransform)) ReplaceTransform(typeof(RectTransform));
            Component c = AttachNew(type);
            if (activeInHierarchy) c.OnHierarchyActive();
            return c;
        }
        internal static bool RequiresRectTransform(Type type)
        {
            return typeof(EventSystems.UIBehaviour).IsAssignableFrom(type) || type.Name == "Canvas";
        }
        internal Component AttachNew(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            return c;
        }
        internal Transform ReplaceTransform(Type type)
        {
            Transform old = m_Transform;
            Transform t = (Transform)Activator.CreateInstance(type, true);
            t.m_GameObject = this;
            t.m_LocalPosition = old.m_LocalPosition;
            t.m_LocalRotation = old.m_LocalRotation;
            t.m_LocalScale = old.m_LocalScale;
            t.m_Parent = old.m_Parent;
            if (old.m_Parent != null) old.m_Parent.m_Children[old.m_Parent.m_Children.IndexOf(old)] = t;
            t.m_Children.AddRange(old.m_Children);
            foreach (Transform c in t.m_Children) c.m_Parent = t;
            old.m_Destroyed = true;
            m_Components[0] = t;
            m_Transform = t;
            return t;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type) { return m_Components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.m_Destroyed); }
        public Component GetComponent(string type) { return m_Components.FirstOrDefault(c => c.GetType().Name == type && !c.m_Destroyed); }
        public T[] GetComponents<T>() { return GetComponents(typeof(T)).Cast<T>().ToArray(); }
        public Component[] GetComponents(Type type) { return m_Components.Where(c => type.IsInstanceOfType(c) && !c.m_Destroyed).ToArray(); }
        public void GetComponents<T>(List<T> results) { results.Clear(); results.AddRange(GetComponents<T>()); }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
        public Component GetComponentInChildren(Type type) { return GetComponentsInChildren(type, false).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray(); }
        /// <summary>This object is always searched; its children only while active unless includeInactive.</summary>
        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            var list = new List<Component>(GetComponents(type));
            foreach (Transform c in m_Transform.m_Children.ToArray()) Walk(c.gameObject, type, includeInactive, list);
            return list.ToArray();
        }
        static void Walk(GameObject go, Type type, bool includeInactive, List<Component> list)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            list.AddRange(go.GetComponents(type));
            foreach (Transform c in go.m_Transform.m_Children.ToArray()) Walk(c.gameObject, type, includeInactive, list);
        }
        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }
        public Component GetComponentInParent(Type type)
        {
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                if (!t.gameObject.activeInHierarchy) continue;
                Component c = t.gameObject.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }
        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
                if (includeInactive || t.gameObject.activeInHierarchy) list.AddRange(t.gameObject.GetComponents<T>());
            return list.ToArray();
        }

        /// <summary>The active object of that name, or at that path ("A/B") from a root.</summary>
        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string[] parts = name.TrimStart('/').Split('/');
                foreach (GameObject root in Host.s_GameObjects.ToArray())
                {
                    if (root.m_Transform.m_Parent != null || root.name != parts[0] || !root.activeInHierarchy) continue;
                    Transform t = root.m_Transform.Find(string.Join("/", parts.Skip(1)));
                    if (parts.Length == 1) t = root.m_Transform;
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            return Host.s_GameObjects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in m_Components.ToArray())
                if (c is MonoBehaviour && !c.m_Destroyed) received |= Host.CallMessage(c, methodName, value, true);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in GetComponentsInChildren(typeof(MonoBehaviour), false))
                received |= Host.CallMessage(c, methodName, parameter, true);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }

        internal override void DestroyNow()
        {
            if (m_Destroyed) return;
            foreach (Transform c in m_Transform.m_Children.ToArray()) c.gameObject.DestroyNow();
            bool wasActive = activeInHierarchy;
            foreach (Component c in m_Components.ToArray()) c.Teardown(wasActive);
            if (m_Transform.m_Parent != null) m_Transform.m_Parent.m_Children.Remove(m_Transform);
            m_Destroyed = true;
            Host.s_GameObjects.Remove(this);
        }
    }

    public partial class Component : Object
    {
        internal GameObject m_GameObject;
        internal bool m_Awoken;

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject.transform; } }
        public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }
        public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }
        public bool CompareTag(string t) { return m_GameObject.CompareTag(t); }

        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
        public Component GetComponent(string type) { return m_GameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
        public Component[] GetComponents(Type type) { return m_GameObject.GetComponents(type); }
        public void GetComponents<T>(List<T> results) { m_GameObject.GetComponents(results); }
        public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentInChildren<T>(includeInactive); }
        public Component GetComponentInChildren(Type type) { return m_GameObject.GetComponentInChildren(type); }
        public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { return m_GameObject.GetComponentsInChildren(type, includeInactive); }
        public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }
        public Component GetComponentInParent(Type type) { return m_GameObject.GetComponentInParent(type); }
        public T[] GetComponentsInParent<T>(bool includeInactive = false) { return m_GameObject.GetComponentsInParent<T>(includeInactive); }
        public void SendMessage(string methodName) { m_GameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { m_GameObject.SendMessage(methodName, value); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { m_GameObject.SendMessage(methodName, value, options); }
        public void BroadcastMessage(string methodName) { m_GameObject.BroadcastMessage(methodName); }
        public void BroadcastMessage(string methodName, object parameter) { m_GameObject.BroadcastMessage(methodName, parameter); }
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) { m_GameObject.BroadcastMessage(methodName, parameter, options); }

        internal virtual bool IsEnabledSelf { get { return true; } }

        /// <summary>The object became active in the hierarchy (or the component was added to an active one).</summary>
        internal void OnHierarchyActive()
        {
            if (!m_Awoken)
            {
                m_Awoken = true;
                if (this is MonoBehaviour) Host.CallMessage(this, "Awake", null, false);
                if (m_Destroyed || !m_GameObject.activeInHierarchy) return;
            }
            if (IsEnabledSelf) Enabled();
        }
        internal void OnHierarchyInactive()
        {
            if (IsEnabledSelf && m_Awoken) Disabled();
        }
        internal virtual void Enabled() { }
        internal virtual void Disabled() { }

        internal void Teardown(bool wasActive)
        {
            if (m_Destroyed) return;
            if (wasActive && m_Awoken && IsEnabledSelf) Disabled();
            if (m_Awoken && this is MonoBehaviour) Host.CallMessage(this, "OnDestroy", null, false);
            m_Destroyed = true;
        }

        internal override void DestroyNow()
        {
            // Destroying a Transform here destroys its whole GameObject. Unity refuses to destroy
            // a Transform component and logs an error instead.
            if (this is Transform) { m_GameObject.DestroyNow(); return; }
            Teardown(m_GameObject.activeInHierarchy);
            m_GameObject.m_Components.Remove(this);
        }
    }

    public partial class Behaviour : Component
    {
        bool m_Enabled = true;
        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (m_Destroyed || !m_GameObject.activeInHierarchy) return;
                if (!m_Awoken) { OnHierarchyActive(); return; }
                if (value) Enabled(); else Disabled();
            }
        }
        public bool isActiveAndEnabled { get { return m_Enabled && !m_Destroyed && m_GameObject.activeInHierarchy; } }
        internal override bool IsEnabledSelf { get { return m_Enabled; } }
    }

    public partial class MonoBehaviour : Behaviour
    {
        internal bool m_Started;
        internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();
        internal readonly List<Host.Invocation> m_Invokes = new List<Host.Invocation>();

        internal override void Enabled()
        {
            Host.Track(this);
            Host.CallMessage(this, "OnEnable", null, false);
        }
        internal override void Disabled()
        {
            Host.CallMessage(this, "OnDisable", null, false);
            if (!m_GameObject.activeInHierarchy || m_Destroyed) StopAllCoroutines();
        }

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            m_Coroutines.Add(co);
            co.Step();
            return co;
        }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Host.FindMessage(GetType(), methodName, value == null ? 0 : 1);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            var co = StartCoroutine((IEnumerator)m.Invoke(this, value == null ? null : new[] { value }));
            if (co != null) co.m_MethodName = methodName;
            return co;
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Stop(); }
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in m_Coroutines.ToArray()) if (c.m_Routine == routine) c.Stop();
        }
        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in m_Coroutines.ToArray()) if (c.m_MethodName == methodName) c.Stop();
        }
        public void StopAllCoroutines() { foreach (Coroutine c in m_Coroutines.ToArray()) c.Stop(); }

        public void Invoke(string methodName, float time) { m_Invokes.Add(new Host.Invocation(methodName, Time.time + time)); }
        public void CancelInvoke() { m_Invokes.Clear(); }
        public void CancelInvoke(string methodName) { m_Invokes.RemoveAll(i => i.Method == methodName); }
        public bool IsInvoking() { return m_Invokes.Count > 0; }
        public bool IsInvoking(string methodName) { return m_Invokes.Any(i => i.Method == methodName); }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    /// <summary>A routine the host steps: after each yield it waits for what was yielded.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Routine;
        internal string m_MethodName;
        internal bool m_Done;
        object m_Wait;
        float m_WakeTime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { m_Owner = owner; m_Routine = routine; }

        internal void Stop() { m_Done = true; m_Owner.m_Coroutines.Remove(this); }

        internal bool WaitsForEndOfFrame { get { return m_Wait is WaitForEndOfFrame; } }

        internal bool Ready
        {
            get
            {
                if (m_Wait == null) return true;
                if (m_Wait is WaitForSeconds) return Time.time >= m_WakeTime;
                if (m_Wait is Coroutine c) return c.m_Done;
                return true;
            }
        }

        internal void Step()
        {
            if (m_Done) return;
            bool more;
            try { more = m_Routine.MoveNext(); }
            catch (Exception ex) { Stop(); Debug.LogException(ex); return; }
            if (!more) { Stop(); return; }
            object y = m_Routine.Current;
            if (y is WaitForSeconds w) m_WakeTime = Time.time + w.m_Seconds;
            else if (y is IEnumerator e) y = m_Owner.StartCoroutine(e);
            m_Wait = y;
        }
    }
}
