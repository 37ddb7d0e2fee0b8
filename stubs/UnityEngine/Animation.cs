// Stand-in for the engine's animation: Animator with its parameters and current state (no clips are
// sampled), the legacy Animation component, and StateMachineBehaviour.
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class RuntimeAnimatorController : Object { }
    public partial class AnimationClip : Object
    {
        public float length = 1f;
    }

    public partial class Animator : Behaviour
    {
        internal readonly Dictionary<string, object> m_Parameters = new Dictionary<string, object>();
        public RuntimeAnimatorController runtimeAnimatorController;
        public float speed = 1f;
        public bool applyRootMotion;

        public void SetFloat(string name, float value) { m_Parameters[name] = value; }
        public float GetFloat(string name) { return m_Parameters.TryGetValue(name, out object v) && v is float f ? f : 0f; }
        public void SetInteger(string name, int value) { m_Parameters[name] = value; }
        public int GetInteger(string name) { return m_Parameters.TryGetValue(name, out object v) && v is int i ? i : 0; }
        public void SetBool(string name, bool value) { m_Parameters[name] = value; }
        public bool GetBool(string name) { return m_Parameters.TryGetValue(name, out object v) && v is bool b && b; }
        public void SetTrigger(string name) { m_Parameters[name] = true; }
        public void ResetTrigger(string name) { m_Parameters[name] = false; }
    }

    /// <summary>The legacy animation component: which clip plays.</summary>
    public partial class Animation : Behaviour
    {
        string m_Playing;
        public bool Play(string animation) { m_Playing = animation; return true; }
        public void CrossFade(string animation) { m_Playing = animation; }
        public void CrossFade(string animation, float fadeLength) { m_Playing = animation; }
        public bool IsPlaying(string name) { return m_Playing == name; }
        public bool isPlaying { get { return m_Playing != null; } }
        public void Stop() { m_Playing = null; }
    }

    public abstract partial class StateMachineBehaviour : ScriptableObject { }
    public partial class ScriptableObject : Object { }
}
