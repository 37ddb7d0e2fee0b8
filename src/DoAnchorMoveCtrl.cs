/*
 * Tweens a RectTransform's anchored position between forward and back end points held in two
 * settings, and tracks progress in StateSelf. Awake sets the state to Init; a back play resets it
 * to Init at once, and a forward play sets it to Over only when its tween completes, through
 * SetStateOver hooked into the forward onComplete event. End points come from the inspector or the
 * setters, and getters expose them.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;
using MyNameSpace;

public class DoAnchorMoveCtrl : MonoBehaviour,DoAnchorMethod {

    public DoAnchorMoveSetting m_dmsForward;
    public DoAnchorMoveSetting m_dmsBack;

    [HideInInspector]
    public RectTransform m_srSelf;
    /// <summary>
    /// Holds Other until Awake runs.
    /// </summary>
    public State StateSelf = State.Other;

    public void Awake()
    {
        m_srSelf = GetComponent<RectTransform>();

        StateSelf =  State.Init;
    }

    public void Play(PlayStyle style)
    {
        switch (style)
        {
            case PlayStyle.Forward:
                var tweenForward = m_srSelf
                    .DOAnchorPos(m_dmsForward.m_vec2End, m_dmsForward.m_fDuration, false)
                    .SetDelay(m_dmsForward.m_fDelay)
                    .SetEase(m_dmsForward.m_easeSelf);
                // If the forward onComplete event is null, SetStateOver is never attached, so
                // StateSelf stays Init after a forward play.
                if (m_dmsForward.onComplete != null)
                {
                    // The listener is taken off before it is added, so the event holds one copy.
                    m_dmsForward.onComplete.RemoveListener(SetStateOver);
                    m_dmsForward.onComplete.AddListener(SetStateOver);
                    tweenForward.OnComplete(m_dmsForward.onComplete.Invoke);
                }
                break;
            case PlayStyle.Back:
                // The state returns to Init when the backward tween starts, not when it ends.
                StateSelf = State.Init;

                var tweenBack = m_srSelf
                    .DOAnchorPos(m_dmsBack.m_vec2End, m_dmsBack.m_fDuration,false)
                    .SetDelay(m_dmsBack.m_fDelay)
                    .SetEase(m_dmsBack.m_easeSelf);
                if (m_dmsBack.onComplete != null)
                {
                    tweenBack.OnComplete(m_dmsBack.onComplete.Invoke);
                }
                break;
            default:
                break;
        }
    }

    public void PlayForWard()
    {
        Play(PlayStyle.Forward);
    }

    public void PlayBack()
    {
        Play(PlayStyle.Back);
    }

    public void SetInitStage()
    {
        m_srSelf.anchoredPosition = m_dmsBack.m_vec2End;
    }

    public void SetEndStage()
    {
        m_srSelf.anchoredPosition = m_dmsForward.m_vec2End;
    }

    public void SetForwardEndValue(float x, float y)
    {
        m_dmsForward.m_vec2End = new Vector2(x, y);
    }
    public Vector2 GetForwardEndValue()
    {
       return m_dmsForward.m_vec2End;
    }

    public void SetForwardDelayTime(float delay)
    {
        m_dmsForward.m_fDelay = delay;
    }

    public void SetBackdEndValue(float x, float y)
    {
        m_dmsBack.m_vec2End = new Vector2(x, y);
    }

    public void SetBackDelayTime(float delay)
    {
        m_dmsBack.m_fDelay = delay;
    }

    public Vector2 GetBackdEndValue()
    {
        return m_dmsBack.m_vec2End;
    }

    /// <summary>
    /// Reached only through the forward onComplete event, after the tween reaches its end.
    /// </summary>
    void SetStateOver()
    {
        StateSelf = State.Over;
    }
}
