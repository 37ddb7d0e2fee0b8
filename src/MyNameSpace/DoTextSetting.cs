/*
 * Serializable settings for a UI Text tween between two integers, with duration, delay and easing
 * curve.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace MyNameSpace
{
    [Serializable]
    public struct DoTextSetting
    {
        public Text TextSelf;
        /// <summary>
        /// The start value stays serialized but hidden, so only the end value is edited in the
        /// Inspector.
        /// </summary>
        [Space(5)]
        [HideInInspector]
        public int m_nStartValue;
        public int m_nEndValue;
        [Space(5)]
        public float m_fDuration;
        public float m_fDelay;
        [Space(5)]
        public AnimationCurve m_easeSelf;
    }
}
