/*
 * Tweens this object's RectTransform scale between two configured end scales with DOTween.
 * PlayForward eases to the forward setting's end scale and then invokes OnForward; PlayBack eases
 * to the back setting's end scale with no callback. SetInitStage and SetEndStage snap to those
 * same end scales at once, so the back end acts as the rest state.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Events;
using MyNameSpace;

public class DoScaleCtrl : MonoBehaviour
{

    [Tooltip("正向动画")]
    public DoScaleSetting m_dmsForward;
    [Tooltip("回向动画")]
    public DoScaleSetting m_dmsBack;

    private RectTransform m_srSelf;
    public UnityAction OnForward;

    void Awake()
    {
        m_srSelf = GetComponent<RectTransform>();
    }

    public void PlayForward()
    {
        m_srSelf.DOScale(m_dmsForward.m_vec3End, m_dmsForward.m_fDuration)
            .SetDelay(m_dmsForward.m_fDelay)
            .SetEase(m_dmsForward.m_easeSelf)
            .OnComplete(()=> {

                // OnForward is optional, so the tween still completes quietly when nothing has
                // subscribed.
                if (null!=OnForward)
                {
                    OnForward();
                }
            });
    }

    public void PlayBack()
    {
        m_srSelf.DOScale(m_dmsBack.m_vec3End, m_dmsBack.m_fDuration)
            .SetDelay(m_dmsBack.m_fDelay)
            .SetEase(m_dmsBack.m_easeSelf);
    }

    public void SetInitStage()
    {
        // Looked up again here so a snap can run before Awake has cached the component.
        m_srSelf = GetComponent<RectTransform>();
        m_srSelf.localScale = m_dmsBack.m_vec3End;
    }

    public void SetEndStage()
    {
        m_srSelf = GetComponent<RectTransform>();
        m_srSelf.localScale = m_dmsForward.m_vec3End;
    }
}
