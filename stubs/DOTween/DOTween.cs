// Stand-in for the DOTween plug-in's core: tweens, sequences, eases, settings and controls. The
// tweens are advanced each frame by Time.deltaTime from a component made on first use; they are
// dropped when that component goes (Host.Clear) and when their target is destroyed.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public enum Ease
    {
        /// <summary>
        /// Only these eases exist in this stub; DOTween also has the Elastic, Back, Bounce and
        /// Flash eases.
        /// </summary>
        Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic,
        InQuart, OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo,
        InCirc, OutCirc, InOutCirc, INTERNAL_Custom
    }
    public enum LoopType { Restart, Yoyo }
    public enum PathType { Linear, CatmullRom }
    public enum PathMode { Ignore, Full3D, TopDown2D, Sidescroller2D }
    public enum AxisConstraint { None = 0, X = 2, Y = 4, Z = 8 }
    public enum RotateMode { Fast, FastBeyond360 }

    public abstract class Tween
    {
        public float timeScale = 1f;
        internal object target;
        internal float delay, duration, elapsedDelay, position;
        internal int loops = 1, frame;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal AnimationCurve curve;
        internal bool relative, autoKill = true, active = true, playing = true, playPending = true, started, complete, nested;
        internal TweenCallback onStart, onPlay, onUpdate, onComplete;

        internal float FullDuration { get { return loops < 0 ? float.PositiveInfinity : duration * loops; } }
        internal abstract void Startup();
        /// <summary>Shows the tween at this time within one loop.</summary>
        internal abstract void Render(float time);

        internal float EaseAt(float time)
        {
            float x = duration > 0f ? time / duration : 1f;
            Ease e = ease;
            if (e == Ease.INTERNAL_Custom)
            {
                if (curve == null) return x;
                float len = curve.length > 0 ? curve[curve.length - 1].time : 0f;
                return curve.Evaluate(len > 0f ? x * len : x);
            }
            if (e == Ease.Linear) return x;
            if (e == Ease.Unset) e = Ease.OutQuad;
            int i = e - Ease.InSine;
            Func<float, float> f = s_In[i / 3];
            switch (i % 3)
            {
                case 0: return f(x);
                case 1: return 1f - f(1f - x);
                default: return x < 0.5f ? f(2f * x) / 2f : 1f - f(2f - 2f * x) / 2f;
            }
        }
        static readonly Func<float, float>[] s_In =
        {
            x => 1f - Mathf.Cos(x * Mathf.PI / 2f), x => x * x, x => x * x * x, x => x * x * x * x, x => x * x * x * x * x,
            x => x <= 0f ? 0f : Mathf.Pow(2f, 10f * (x - 1f)), x => 1f - Mathf.Sqrt(1f - x * x)
        };

        internal void Update(float dt)
        {
            if (!playing) return;
            dt *= timeScale;
            if (elapsedDelay < delay)
            {
                elapsedDelay += dt;
                if (elapsedDelay < delay) return;
                dt = elapsedDelay - delay;
                elapsedDelay = delay;
            }
            Begin();
            if (active) Goto(position + dt);
        }

        internal void Begin()
        {
            if (!started) { started = true; Startup(); if (onStart != null) onStart(); }
            if (playPending) { playPending = false; if (onPlay != null) onPlay(); }
        }

        internal void Goto(float p)
        {
            float full = FullDuration;
            position = Mathf.Min(p, full);
            int loop = duration > 0f ? (int)(position / duration) : 0;
            float local = position - loop * duration;
            if (position >= full) { loop = Math.Max(loops, 1) - 1; local = duration; }
            Render(loopType == LoopType.Yoyo && loop % 2 == 1 ? duration - local : local);
            if (onUpdate != null) onUpdate();
            if (position >= full && !complete)
            {
                complete = true;
                playing = false;
                if (onComplete != null) onComplete();
                if (autoKill && !nested) DoKill();
            }
        }

        internal void DoKill() { active = false; playing = false; DOTween.s_Tweens.Remove(this); }
    }

    /// <summary>A tween of one value: setup captures the start value at the tween's start (after the
    /// delay) and returns the setter of the eased factor (0 at the start, 1 at the end).</summary>
    public class Tweener : Tween
    {
        readonly Func<Tweener, Action<float>> m_Setup;
        Action<float> m_Apply;
        internal Tweener(object target, float duration, Func<Tweener, Action<float>> setup)
        {
            this.target = target;
            this.duration = duration;
            m_Setup = setup;
        }
        internal override void Startup() { m_Apply = m_Setup(this); }
        internal override void Render(float time) { m_Apply(EaseAt(time)); }
    }

    /// <summary>A DOPath tween: options read at its start.</summary>
    public sealed class PathTweener : Tweener
    {
        internal Transform lookAt;
        internal PathTweener(object target, float duration, Func<Tweener, Action<float>> setup) : base(target, duration, setup) { }
    }

    public sealed class Sequence : Tween
    {
        readonly List<KeyValuePair<float, Tween>> m_Items = new List<KeyValuePair<float, Tween>>();
        internal Sequence() { ease = Ease.Linear; }

        internal void Add(Tween t)
        {
            DOTween.s_Tweens.Remove(t);
            t.nested = true;
            m_Items.Add(new KeyValuePair<float, Tween>(duration, t));
            duration += t.delay + t.FullDuration;
        }

        internal override void Startup() { }
        internal override void Render(float time)
        {
            float at = duration > 0f ? EaseAt(time) * duration : time;
            foreach (var item in m_Items)
            {
                Tween t = item.Value;
                float local = at - item.Key - t.delay;
                if (local < 0f) { t.complete = false; continue; }
                if (t.complete && local >= t.FullDuration) continue;
                t.complete = false;
                if (!t.started) { t.started = true; t.Startup(); if (t.onStart != null) t.onStart(); }
                t.Goto(local);
            }
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> s_Tweens = new List<Tween>();
        internal static DOTweenComponent s_Component;

        /// <summary>
        /// This stub's Init takes no arguments and returns nothing; DOTween's Init takes recycling
        /// and safe-mode options and returns an object for further settings.
        /// </summary>
        public static void Init() { Ensure(); }
        public static DG.Tweening.Sequence Sequence() { return Add(new DG.Tweening.Sequence()); }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Add(new Tweener(null, duration, t =>
            {
                float s = getter(), e = t.relative ? s + endValue : endValue;
                return k => setter(s + (e - s) * k);
            }));
        }

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return Add(new Tweener(null, duration, t =>
            {
                int s = getter(), e = t.relative ? s + endValue : endValue;
                return k => setter(Mathf.RoundToInt(s + (e - s) * k));
            }));
        }

        internal static T Add<T>(T t) where T : Tween
        {
            Ensure();
            t.frame = Time.frameCount;
            s_Tweens.Add(t);
            return t;
        }

        static void Ensure()
        {
            if (s_Component) return;
            Drop();
            var go = new GameObject("[DOTween]");
            Object.DontDestroyOnLoad(go);
            s_Component = go.AddComponent<DOTweenComponent>();
        }

        internal static void Drop()
        {
            foreach (Tween t in s_Tweens) { t.active = false; t.playing = false; }
            s_Tweens.Clear();
        }

        /// <summary>One frame: tweens made in this frame start in the next one.</summary>
        internal static void Step(float dt)
        {
            foreach (Tween t in s_Tweens.ToArray())
            {
                if (!t.active || t.frame == Time.frameCount) continue;
                if (t.target is Object o && !o) { t.DoKill(); continue; }
                try { t.Update(dt); }
                catch (Exception e) { Debug.LogException(e); t.DoKill(); }
            }
        }
    }

    /// <summary>The component that runs the tweens.</summary>
    public class DOTweenComponent : MonoBehaviour
    {
        void Update() { DOTween.Step(Time.deltaTime); }
        void OnDestroy() { if (DOTween.s_Component == this) DOTween.Drop(); }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        /// <summary>The curve is read over its own time span; a null curve eases linearly.</summary>
        public static T SetEase<T>(this T t, AnimationCurve animCurve) where T : Tween { t.ease = Ease.INTERNAL_Custom; t.curve = animCurve; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { return SetLoops(t, loops, LoopType.Restart); }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loops = loops == 0 ? 1 : loops; t.loopType = loopType; return t; }
        public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween { t.relative = isRelative; return t; }
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween { t.autoKill = autoKillOnCompletion; return t; }
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }
        public static T OnPlay<T>(this T t, TweenCallback action) where T : Tween { t.onPlay = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static Sequence Append(this Sequence s, Tween t) { s.Add(t); return s; }
        /// <summary>
        /// The closePath argument is ignored in this stub, so a path is never closed, unlike
        /// DOTween, where true joins the path's end back to its start.
        /// </summary>
        public static PathTweener SetOptions(this PathTweener t, bool closePath) { return t; }
        /// <summary>Keeps the moving transform looking at that transform.</summary>
        public static PathTweener SetLookAt(this PathTweener t, Transform lookAtTransform) { t.lookAt = lookAtTransform; return t; }
    }

    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween
        {
            if (t.active && !t.nested && !t.playing && !t.complete) { t.playing = true; t.playPending = true; }
            return t;
        }
        public static void PlayForward(this Tween t) { t.Play(); }
        public static T Pause<T>(this T t) where T : Tween { if (t.active && !t.nested) t.playing = false; return t; }
        public static bool IsPlaying(this Tween t) { return t.active && t.playing; }

        /// <summary>Back to the start values, the delay again unless includeDelay is false, and plays.</summary>
        public static void Restart(this Tween t, bool includeDelay = true)
        {
            if (!t.active || t.nested) return;
            t.complete = false;
            t.position = 0f;
            if (includeDelay) t.elapsedDelay = 0f;
            if (t.started) t.Render(0f);
            t.playing = true;
            t.playPending = true;
        }

        /// <summary>Jumps to the end and completes; infinite loops cannot complete.</summary>
        public static void Complete(this Tween t)
        {
            if (!t.active || t.nested || t.complete || t.loops < 0) return;
            t.elapsedDelay = t.delay;
            t.Begin();
            if (t.active) t.Goto(t.FullDuration);
        }

        public static void Kill(this Tween t, bool complete = false)
        {
            if (!t.active || t.nested) return;
            if (complete) t.Complete();
            t.DoKill();
        }
    }
}
