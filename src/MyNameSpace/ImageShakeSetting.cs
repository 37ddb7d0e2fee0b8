/*
 * Serializable settings for an image shake: a sample distance, a sample time and an easing curve.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace MyNameSpace
{
    [Serializable]
    public struct ImageShakeSetting
    {
        public float SampleDist;
        public float SampleDisTime;
        public AnimationCurve m_easeSelf;
    }
}
