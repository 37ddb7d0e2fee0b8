/*
 * Inspector-editable settings for tweening a RawImage toward a target colour after a delay, eased
 * by a curve.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace MyNameSpace
{
    [Serializable]
    public struct DoColorSetting
    {
        public RawImage ImageSelf;
        public float m_fDuration;
        public float m_fDelay;
        public Color m_cTargetColor;
        public AnimationCurve m_easeSelf;
    }
}
