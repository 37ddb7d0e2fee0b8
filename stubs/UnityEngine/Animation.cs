// Stand-in for the engine's animation: Animator with its parameters and current state (no clips are
// sampled, no transitions run: the host enters states with Play), the legacy Animation component,
// and StateMachineBehaviour.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A controller: the states of its first layer, which the host adds; the first is the default.</summary>
    public partial class RuntimeAnimatorController : Object
    {
        internal readonly List<AnimatorState> m_States = new List<AnimatorState>();
        public void AddState(string name, AnimationClip clip, params StateMachineBehaviour[] behaviours)
        {
            m_States.Add(new AnimatorState { name = name, clip = clip, behaviours = behaviours });
        }
    }

    internal sealed class AnimatorState
    {
        public string name;
        public AnimationClip clip;
        public StateMachineBehaviour[] behaviours;
    }

    public struct AnimatorStateInfo { }

    public struct AnimatorClipInfo
    {
        internal AnimationClip m_Clip;
        public AnimationClip clip { get { return m_Clip; } }
    }

    public partial class AnimationClip : Object
    {
    }

    public partial class Animator : Behaviour
    {
        internal readonly Dictionary<string, object> m_Parameters = new Dictionary<string, object>();
        RuntimeAnimatorController m_Controller;
        AnimatorState m_State;

        public void SetFloat(string name, float value) { m_Parameters[name] = value; }
        /// <summary>
        /// A parameter that was never set gives 0 or false here without a warning, while Unity logs
        /// that the parameter does not exist.
        /// </summary>
        public float GetFloat(string name) { return m_Parameters.TryGetValue(name, out object v) && v is float f ? f : 0f; }
        public void SetInteger(string name, int value) { m_Parameters[name] = value; }
        public int GetInteger(string name) { return m_Parameters.TryGetValue(name, out object v) && v is int i ? i : 0; }
        public void SetBool(string name, bool value) { m_Parameters[name] = value; }
        public bool GetBool(string name) { return m_Parameters.TryGetValue(name, out object v) && v is bool b && b; }
        /// <summary>
        /// The trigger stays true until something sets it again, since no transition runs here to
        /// use it up as Unity's would.
        /// </summary>
        public void SetTrigger(string name) { m_Parameters[name] = true; }

        /// <summary>A new controller starts in its default state.</summary>
        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return m_Controller; }
            set { m_Controller = value; m_State = null; if (isActiveAndEnabled) EnterDefault(); }
        }

        /// <summary>Leaves the current state (OnStateExit of its behaviours) and enters the named one (OnStateEnter).</summary>
        public void Play(string stateName)
        {
            AnimatorState next = m_Controller == null ? null : m_Controller.m_States.Find(s => s.name == stateName);
            if (next == null) { Debug.LogWarning("Animator.GotoState: State could not be found"); return; }
            // Exit and enter run here at once, inside the call, rather than on a later Animator
            // update.
            if (m_State != null) foreach (StateMachineBehaviour b in m_State.behaviours) b.OnStateExit(this, new AnimatorStateInfo(), 0);
            Enter(next);
        }

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            if (layerIndex != 0 || m_State == null || m_State.clip == null) return new AnimatorClipInfo[0];
            return new[] { new AnimatorClipInfo { m_Clip = m_State.clip } };
        }

        void Enter(AnimatorState state)
        {
            m_State = state;
            foreach (StateMachineBehaviour b in state.behaviours) b.OnStateEnter(this, new AnimatorStateInfo(), 0);
        }
        void EnterDefault() { if (m_Controller != null && m_Controller.m_States.Count > 0) Enter(m_Controller.m_States[0]); }
        internal override void Enabled() { EnterDefault(); }
        internal override void Disabled() { m_State = null; }
    }

    /// <summary>The legacy animation component: which clip plays.</summary>
    public partial class Animation : Behaviour
    {
        string m_Playing;
        public void CrossFade(string animation) { m_Playing = animation; }
        public bool IsPlaying(string name) { return m_Playing == name; }
    }

    public abstract partial class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }
    public partial class ScriptableObject : Object { }
}
