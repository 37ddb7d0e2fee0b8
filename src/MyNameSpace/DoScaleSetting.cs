/*
 * Serializable settings for a scale tween: end scale, duration, delay and easing curve.
 */
using System;
using DG.Tweening;
using UnityEngine;

namespace MyNameSpace
{
    [Serializable]
    public struct DoScaleSetting
    {
        public float m_fDuration;
        public float m_fDelay;
        public Vector3 m_vec3End;
        public AnimationCurve m_easeSelf;
    }
}
