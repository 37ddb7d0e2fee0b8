/*
 * Serializable settings for tweening a mask RectTransform toward a Vector2 end value, with
 * duration, delay and easing curve.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

namespace MyNameSpace
{
    [Serializable]
    public struct DoMaskSetting
    {
        public RectTransform m_reMask;
        public float m_fDoMaskDuration;
        public float m_fDoMaskDelay;
        public Vector2 m_vec2End;
        public AnimationCurve m_easeSelf;
    }
}
