/*
 * Resizes a RectTransform's sizeDelta between forward and back target sizes with DOTween, firing
 * UnityEvents so other components can follow. PlayForward fires ForWardStart when the tween starts
 * after its delay and NextForWard when it completes, while PlayBack fires only NextBack.
 * SetInitStage and SetEndStage set the size at once and fire the same completion events, so
 * listeners see the same end result as after a finished tween.
 */
using UnityEngine;
using DG.Tweening;
using MyNameSpace;
using UnityEngine.Events;

public class DoMaskCtrl : MonoBehaviour {

    public DoMaskSetting m_dmsForWard;

    public UnityEvent ForWardStart;
    public UnityEvent NextForWard;
    public DoMaskSetting m_dmsBack;
    public UnityEvent NextBack;

    public void PlayForward()
    {
        m_dmsForWard.m_reMask = GetComponent<RectTransform>();

        GetComponent<RectTransform>().DOSizeDelta(m_dmsForWard.m_vec2End, m_dmsForWard.m_fDoMaskDuration)
        .SetDelay(m_dmsForWard.m_fDoMaskDelay)
        .OnStart(()=> {
            ForWardStart.Invoke();
        })
        .OnComplete(() => {
            NextForWard.Invoke();
        });
    }

    public void PlayBack()
    {
        m_dmsBack.m_reMask = GetComponent<RectTransform>();

        GetComponent<RectTransform>().DOSizeDelta(m_dmsBack.m_vec2End, m_dmsBack.m_fDoMaskDuration)
        .SetDelay(m_dmsBack.m_fDoMaskDelay)
        .OnComplete(() => {
            NextBack.Invoke();
        });
    }

    public void SetInitStage() {
        m_dmsForWard.m_reMask = GetComponent<RectTransform>();
        m_dmsForWard.m_reMask.sizeDelta =  m_dmsBack.m_vec2End;
        if (NextBack != null)
        {
            NextBack.Invoke();
        }
    }

    public void SetEndStage() {
        m_dmsForWard.m_reMask = GetComponent<RectTransform>();
        m_dmsForWard.m_reMask.sizeDelta = m_dmsForWard.m_vec2End;
        if (NextForWard != null)
        {
            NextForWard.Invoke();
        }
    }
}
