/*
 * Slides a RectTransform between its starting anchored position and a point shifted right by
 * m_fHorizontalOffset, using DOTween. Awake records both end points from the current position,
 * replacing whatever end values the inspector held. Play tweens toward the forward or back end
 * with that setting's duration, delay and ease, and SetInitStage and SetEndStage jump straight
 * there. The setters can change the ends or delays for later plays.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;
using MyNameSpace;

public class DoAnchorMoveAnimation : MonoBehaviour,DoAnchorMethod {

    public DoAnchorMoveSetting m_dmsForward;
    public DoAnchorMoveSetting m_dmsBack;

    [HideInInspector]
    public RectTransform m_srSelf;
    public float m_fHorizontalOffset;

    public void Awake()
    {
        m_srSelf = GetComponent<RectTransform>();

        SetBackdEndValue(m_srSelf.anchoredPosition.x, m_srSelf.anchoredPosition.y);
        // With an anchored x of 10 and an offset of 200, the back end is (10, y) and the forward
        // end (210, y).
        SetForwardEndValue(m_srSelf.anchoredPosition.x + m_fHorizontalOffset, m_srSelf.anchoredPosition.y);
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
                // The completion callback is attached only when the setting's onComplete event
                // exists; the tween runs either way.
                if (m_dmsForward.onComplete != null)
                {
                    tweenForward.OnComplete(m_dmsForward.onComplete.Invoke);
                }
                break;
            case PlayStyle.Back:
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

}
