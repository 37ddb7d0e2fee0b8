// Stand-in for DOTween's DOTweenAnimation component: one tween set up by public fields (made in
// Awake, playing unless autoPlay is off), and the DO* controls that act on the animations of the
// same GameObject (all of them, or those with the given id).
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace DG.Tweening
{
    public enum DOTweenAnimationType { None, Move, LocalMove, Rotate, LocalRotate, Scale, Color, Fade, ShakePosition }

    public class DOTweenAnimation : MonoBehaviour
    {
        public string id = "";
        public DOTweenAnimationType animationType;
        /// <summary>The component animated; when unset, this object's transform, Graphic or CanvasGroup.</summary>
        public Component target;
        public float duration = 1f;
        public float delay;
        public Ease easeType = Ease.OutQuad;
        public AnimationCurve easeCurve;
        public int loops = 1;
        public LoopType loopType;
        public bool isRelative;
        public bool autoKill = true;
        public bool autoPlay = true;
        /// <summary>End value of Fade; of Move, Rotate (euler angles), Scale and the strength of ShakePosition: endValueV3.</summary>
        public float endValueFloat;
        public Vector3 endValueV3;
        public Color endValueColor = Color.white;
        public UnityEvent onStart = new UnityEvent();
        public UnityEvent onComplete = new UnityEvent();
        public Tween tween;

        void Awake()
        {
            Transform tr = target != null ? target.transform : transform;
            Tweener t;
            switch (animationType)
            {
                case DOTweenAnimationType.Move: t = tr.DOMove(endValueV3, duration); break;
                case DOTweenAnimationType.LocalMove: t = tr.DOLocalMove(endValueV3, duration); break;
                case DOTweenAnimationType.Rotate:
                    t = ShortcutExtensions.Make(tr, duration, tw =>
                    {
                        Quaternion s = tr.rotation, e = tw.relative ? s * Quaternion.Euler(endValueV3) : Quaternion.Euler(endValueV3);
                        return k => tr.rotation = Quaternion.SlerpUnclamped(s, e, k);
                    });
                    break;
                case DOTweenAnimationType.LocalRotate: t = tr.DOLocalRotate(endValueV3, duration); break;
                case DOTweenAnimationType.Scale: t = tr.DOScale(endValueV3, duration); break;
                case DOTweenAnimationType.Color: t = (target as Graphic ?? GetComponent<Graphic>()).DOColor(endValueColor, duration); break;
                case DOTweenAnimationType.Fade:
                    CanvasGroup g = target as CanvasGroup ?? GetComponent<CanvasGroup>();
                    t = g != null ? g.DOFade(endValueFloat, duration) : (target as Graphic ?? GetComponent<Graphic>()).DOFade(endValueFloat, duration);
                    break;
                case DOTweenAnimationType.ShakePosition:
                    t = ShortcutExtensions.Make(tr, duration, tw =>
                    {
                        Vector3 s = tr.localPosition;
                        return k => tr.localPosition = s + Vector3.Scale(endValueV3, new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f))) * (1f - Mathf.Clamp01(k));
                    });
                    break;
                default: return;
            }
            t.SetDelay(delay).SetLoops(loops, loopType).SetRelative(isRelative).SetAutoKill(autoKill)
                .OnStart(() => { if (onStart != null) onStart.Invoke(); })
                .OnComplete(() => { if (onComplete != null) onComplete.Invoke(); });
            if (easeType == Ease.INTERNAL_Custom) t.SetEase(easeCurve); else t.SetEase(easeType);
            if (!autoPlay) t.Pause();
            tween = t;
        }

        void OnDestroy()
        {
            if (tween != null) tween.Kill();
            tween = null;
        }

        public void DOPlay() { Each(null, t => t.Play()); }
        public void DOPause() { Each(null, t => t.Pause()); }
        /// <summary>
        /// fromHere is ignored in this stub, so the tween always goes back to the start values it
        /// captured when it first started; in DOTween, true takes the start and end values again
        /// from the current position.
        /// </summary>
        public void DORestart(bool fromHere = false) { Each(null, t => t.Restart()); }
        public void DOPlayById(string id) { Each(id, t => t.Play()); }
        public void DORestartById(string id) { Each(id, t => t.Restart()); }

        void Each(string animationId, Action<Tween> action)
        {
            foreach (DOTweenAnimation a in GetComponents<DOTweenAnimation>())
                if (a.tween != null && (animationId == null || a.id == animationId)) action(a.tween);
        }
    }
}
