// Stand-in for DOTween's shortcuts (ShortcutExtensions and the UI ones): Do* tweens of transforms,
// UI parts and materials. Start values are read when the tween starts, after its delay.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        internal static Tweener Make(object target, float duration, Func<Tweener, Action<float>> setup)
        {
            return DOTween.Add(new Tweener(target, duration, setup));
        }

        /// <summary>
        /// The snapping argument is ignored here and in the other position and size tweens below,
        /// while DOTween rounds the tweened values to whole numbers when it is true.
        /// </summary>
        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false)
        {
            return Make(t, duration, tw => { Vector3 s = t.position, e = tw.relative ? s + endValue : endValue; return k => t.position = Vector3.LerpUnclamped(s, e, k); });
        }

        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false)
        {
            return Make(t, duration, tw => { Vector3 s = t.localPosition, e = tw.relative ? s + endValue : endValue; return k => t.localPosition = Vector3.LerpUnclamped(s, e, k); });
        }

        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration, bool snapping = false) { return LocalAxis(t, 0, endValue, duration); }
        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false) { return LocalAxis(t, 1, endValue, duration); }

        static Tweener LocalAxis(Transform t, int axis, float endValue, float duration)
        {
            return Make(t, duration, tw =>
            {
                float s = t.localPosition[axis], e = tw.relative ? s + endValue : endValue;
                return k => { Vector3 p = t.localPosition; p[axis] = s + (e - s) * k; t.localPosition = p; };
            });
        }

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
        {
            return Make(t, duration, tw => { Vector3 s = t.localScale, e = tw.relative ? s + endValue : endValue; return k => t.localScale = Vector3.LerpUnclamped(s, e, k); });
        }

        public static Tweener DOScale(this Transform t, float endValue, float duration) { return t.DOScale(new Vector3(endValue, endValue, endValue), duration); }

        /// <summary>Fast takes the shortest way; FastBeyond360 turns through the euler angles as given.</summary>
        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            // Only FastBeyond360 gets its own path here; every other mode takes the shortest turn
            // towards the end rotation, while DOTween's WorldAxisAdd and LocalAxisAdd add the
            // given angles about the world or local axes.
            return Make(t, duration, tw =>
            {
                Vector3 s = t.localEulerAngles, e = tw.relative ? s + endValue : endValue;
                if (mode == RotateMode.FastBeyond360) return k => t.localEulerAngles = Vector3.LerpUnclamped(s, e, k);
                Quaternion qs = t.localRotation, qe = Quaternion.Euler(e);
                return k => t.localRotation = Quaternion.SlerpUnclamped(qs, qe, k);
            });
        }

        public static Tweener DOLocalRotateQuaternion(this Transform t, Quaternion endValue, float duration)
        {
            return Make(t, duration, tw => { Quaternion s = t.localRotation, e = tw.relative ? s * endValue : endValue; return k => t.localRotation = Quaternion.SlerpUnclamped(s, e, k); });
        }

        /// <summary>Turns to look at towards; with AxisConstraint.Y only the angle about the y axis changes.</summary>
        public static Tweener DOLookAt(this Transform t, Vector3 towards, float duration, AxisConstraint axisConstraint = AxisConstraint.None, Vector3? up = null)
        {
            return Make(t, duration, tw =>
            {
                Quaternion s = t.rotation;
                Vector3 se = s.eulerAngles, le = Quaternion.LookRotation(towards - t.position, up ?? Vector3.up).eulerAngles;
                if (axisConstraint == AxisConstraint.Y) le = new Vector3(se.x, le.y, se.z);
                Quaternion e = Quaternion.Euler(le);
                return k => t.rotation = Quaternion.SlerpUnclamped(s, e, k);
            });
        }

        /// <summary>Moves through the points from the current position at even speed (Catmull-Rom or
        /// straight lines); the resolution is the number of samples per segment used to measure it.</summary>
        public static PathTweener DOPath(this Transform t, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
        {
            PathTweener pt = null;
            // pathMode and gizmoColor are ignored here, and no editor gizmo is drawn.
            pt = DOTween.Add(new PathTweener(t, duration, tw =>
            {
                var points = new List<Vector3> { t.position };
                points.AddRange(path);
                var curve = new PathCurve(points.ToArray(), pathType == PathType.CatmullRom, resolution);
                return k =>
                {
                    t.position = curve.At(k);
                    if (pt.lookAt) t.LookAt(pt.lookAt);
                };
            }));
            return pt;
        }

        public static Tweener DOAnchorPos(this RectTransform t, Vector2 endValue, float duration, bool snapping = false)
        {
            return Make(t, duration, tw => { Vector2 s = t.anchoredPosition, e = tw.relative ? s + endValue : endValue; return k => t.anchoredPosition = Vector2.LerpUnclamped(s, e, k); });
        }

        public static Tweener DOAnchorPosX(this RectTransform t, float endValue, float duration, bool snapping = false) { return AnchorAxis(t, 0, endValue, duration); }
        public static Tweener DOAnchorPosY(this RectTransform t, float endValue, float duration, bool snapping = false) { return AnchorAxis(t, 1, endValue, duration); }

        static Tweener AnchorAxis(RectTransform t, int axis, float endValue, float duration)
        {
            return Make(t, duration, tw =>
            {
                float s = t.anchoredPosition[axis], e = tw.relative ? s + endValue : endValue;
                return k => { Vector2 p = t.anchoredPosition; p[axis] = s + (e - s) * k; t.anchoredPosition = p; };
            });
        }

        public static Tweener DOSizeDelta(this RectTransform t, Vector2 endValue, float duration, bool snapping = false)
        {
            return Make(t, duration, tw => { Vector2 s = t.sizeDelta, e = tw.relative ? s + endValue : endValue; return k => t.sizeDelta = Vector2.LerpUnclamped(s, e, k); });
        }

        public static Tweener DOColor(this Graphic g, Color endValue, float duration)
        {
            return Make(g, duration, tw => { Color s = g.color, e = tw.relative ? s + endValue : endValue; return k => g.color = s + (e - s) * k; });
        }

        internal static Tweener DOFade(this Graphic g, float endValue, float duration)
        {
            return Make(g, duration, tw =>
            {
                float s = g.color.a, e = tw.relative ? s + endValue : endValue;
                return k => { Color c = g.color; c.a = s + (e - s) * k; g.color = c; };
            });
        }

        public static Tweener DOFade(this CanvasGroup g, float endValue, float duration)
        {
            return Make(g, duration, tw => { float s = g.alpha, e = tw.relative ? s + endValue : endValue; return k => g.alpha = s + (e - s) * k; });
        }

        public static Tweener DOFillAmount(this Image i, float endValue, float duration)
        {
            return Make(i, duration, tw => { float s = i.fillAmount, e = tw.relative ? s + endValue : endValue; return k => i.fillAmount = s + (e - s) * k; });
        }

        /// <summary>Types the string out; with rich text its tags come whole, not letter by letter.</summary>
        public static Tweener DOText(this Text t, string endValue, float duration, bool richTextEnabled = true)
        {
            return Make(t, duration, tw =>
            {
                string e = tw.relative ? t.text + endValue : endValue;
                int visible = 0;
                for (int i = 0; i < e.Length; i++)
                {
                    int j = TagEnd(e, i, richTextEnabled);
                    if (j > i) i = j - 1; else visible++;
                }
                return k => t.text = Typed(e, Mathf.RoundToInt(visible * Mathf.Clamp01(k)), richTextEnabled);
            });
        }

        static int TagEnd(string s, int i, bool rich)
        {
            int end = rich && s[i] == '<' ? s.IndexOf('>', i) : -1;
            return end > i ? end + 1 : i;
        }

        static string Typed(string s, int n, bool rich)
        {
            int i = 0;
            for (int shown = 0; i < s.Length; i++)
            {
                int j = TagEnd(s, i, rich);
                if (j > i) { i = j - 1; continue; }
                if (shown++ == n) break;
            }
            return s.Substring(0, i);
        }

        public static Tweener DOFloat(this Material m, float endValue, string property, float duration)
        {
            return Make(m, duration, tw => { float s = m.GetFloat(property), e = tw.relative ? s + endValue : endValue; return k => m.SetFloat(property, s + (e - s) * k); });
        }
    }

    sealed class PathCurve
    {
        readonly Vector3[] m_P;
        readonly bool m_Smooth;
        readonly int m_Res;
        readonly float[] m_Length;

        internal PathCurve(Vector3[] points, bool smooth, int resolution)
        {
            m_P = points;
            m_Smooth = smooth;
            m_Res = Math.Max(1, resolution);
            m_Length = new float[(m_P.Length - 1) * m_Res + 1];
            for (int i = 1; i < m_Length.Length; i++)
                m_Length[i] = m_Length[i - 1] + Vector3.Distance(Point((i - 1f) / m_Res), Point((float)i / m_Res));
        }

        /// <summary>The point at u segments along (segment floor(u), fraction u - floor(u)).</summary>
        Vector3 Point(float u)
        {
            int last = m_P.Length - 1;
            if (last == 0) return m_P[0];
            int i = Mathf.Clamp((int)u, 0, last - 1);
            float t = u - i;
            Vector3 p1 = m_P[i], p2 = m_P[i + 1];
            if (!m_Smooth) return Vector3.LerpUnclamped(p1, p2, t);
            Vector3 p0 = m_P[Math.Max(i - 1, 0)], p3 = m_P[Math.Min(i + 2, last)];
            return 0.5f * (2f * p1 + (p2 - p0) * t + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (t * t) + (3f * p1 - p0 - 3f * p2 + p3) * (t * t * t));
        }

        /// <summary>The point at that share of the path's length.</summary>
        internal Vector3 At(float share)
        {
            int n = m_Length.Length - 1;
            if (n == 0) return m_P[0];
            float d = Mathf.Clamp01(share) * m_Length[n];
            int i = 0;
            while (i < n - 1 && m_Length[i + 1] < d) i++;
            float seg = m_Length[i + 1] - m_Length[i];
            return Point((i + (seg > 0f ? (d - m_Length[i]) / seg : 1f)) / m_Res);
        }
    }
}
