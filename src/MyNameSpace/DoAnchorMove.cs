/*
 * Declares the contract for a two-way move tween. Play picks a direction, SetInitStage and
 * SetEndStage jump to either end, and setters change the forward and back end points and delays.
 * DoAnchorMoveSetting holds one move's Inspector values plus a completion event.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

namespace MyNameSpace
{
    public enum PlayStyle
    {
        Forward,
        Back,
    }

    public delegate bool ResultJudge();

    public interface DoAnchorMethod
    {
        void Play(PlayStyle style);
        void PlayForWard();
        void PlayBack();

        void SetInitStage();
        void SetEndStage();

        void SetForwardEndValue(float x,float y);
        void SetForwardDelayTime(float delay);
        void SetBackdEndValue(float x, float y);
        void SetBackDelayTime(float delay);
    }
    [Serializable]
    public struct DoAnchorMoveSetting
    {
        public float m_fDuration;
        public float m_fDelay;
        public Vector2 m_vec2End;
        public AnimationCurve m_easeSelf;

        public UnityEvent onComplete;
    }
}
