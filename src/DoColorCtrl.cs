/*
 * Fades a UI element between a forward and a back target, either by tweening a CanvasGroup's alpha
 * or by tweening the colour of a RawImage or, when there is none, an Image. m_dcsAll selects the
 * CanvasGroup path, which uses only the alpha of each target colour. PlayForward and PlayBack
 * start DOTween tweens with each setting's duration, delay and ease, and SetInitStage and
 * SetEndStage apply the back or forward target at once. Components are looked up on every call, so
 * the needed one must be on this object whenever a method runs.
 */
using UnityEngine;
using MyNameSpace;
using DG.Tweening;
using UnityEngine.UI;

public class DoColorCtrl : MonoBehaviour {

    public DoColorSetting m_dcsForWard;
    public DoColorSetting m_dcsBack;

    public bool m_dcsAll;

    private void Start()
    {
       
    }

    public void PlayForward()
    {
        if (m_dcsAll)
        {
            // The getter and setter look up the CanvasGroup on each tween step; with a forward
            // target alpha of 1, PlayForward fades the group from its current alpha up to 1.
            DOTween.To(() => GetComponent<CanvasGroup>().alpha,
               (x) => {
                   GetComponent<CanvasGroup>().alpha = x;
               }, m_dcsForWard.m_cTargetColor.a, m_dcsForWard.m_fDuration)
                .SetDelay(m_dcsForWard.m_fDelay)
               .SetEase(m_dcsForWard.m_easeSelf);
        }
        else
        {
            m_dcsForWard.ImageSelf = GetComponent<RawImage>();
            // RawImage wins when present; the Image path is taken only when
            // GetComponent<RawImage>() returns null, and then an Image must be on this object.
            if (m_dcsForWard.ImageSelf == null)
            {
                GetComponent<Image>()
               .DOColor(m_dcsForWard.m_cTargetColor, m_dcsForWard.m_fDuration)
               .SetDelay(m_dcsForWard.m_fDelay)
               .SetEase(m_dcsForWard.m_easeSelf);
            }
            else
            {
                m_dcsForWard.ImageSelf
               .DOColor(m_dcsForWard.m_cTargetColor, m_dcsForWard.m_fDuration)
               .SetDelay(m_dcsForWard.m_fDelay)
               .SetEase(m_dcsForWard.m_easeSelf);
            }
        }
    }

    public void PlayBack()
    {
        if (m_dcsAll)
        {
            // Mirrors PlayForward, tweening the alpha toward the back target's alpha, for example
            // 0 to fade out.
            DOTween.To(() => GetComponent<CanvasGroup>().alpha,
                (x) => {
                    GetComponent<CanvasGroup>().alpha = x;
                }, m_dcsBack.m_cTargetColor.a, m_dcsBack.m_fDuration)
                .SetDelay(m_dcsBack.m_fDelay)
                .SetEase(m_dcsBack.m_easeSelf);
        }
        else
        {
            m_dcsBack.ImageSelf = GetComponent<RawImage>();
            if (m_dcsBack.ImageSelf == null)
            {
                GetComponent<Image>()
               .DOColor(m_dcsBack.m_cTargetColor, m_dcsBack.m_fDuration)
               .SetDelay(m_dcsBack.m_fDelay)
               .SetEase(m_dcsBack.m_easeSelf);
            }
            else
            {
                m_dcsBack.ImageSelf
               .DOColor(m_dcsBack.m_cTargetColor, m_dcsBack.m_fDuration)
               .SetDelay(m_dcsBack.m_fDelay)
               .SetEase(m_dcsBack.m_easeSelf);
            }
        }
    }

    public void SetInitStage()
    {
        if (m_dcsAll)
        {
            GetComponent<CanvasGroup>().alpha = m_dcsBack.m_cTargetColor.a;
        }
        else
        {
            if (GetComponent<RawImage>() == null)
            {
                GetComponent<Image>().color = m_dcsBack.m_cTargetColor;
            }
            else
            {
                // Stores the RawImage in the back setting, as PlayBack does, before writing its
                // colour.
                m_dcsBack.ImageSelf = GetComponent<RawImage>();
                m_dcsBack.ImageSelf.color = m_dcsBack.m_cTargetColor;
            }
        }
    }

    public void SetEndStage()
    {
        if (m_dcsAll)
        {
            GetComponent<CanvasGroup>().alpha = m_dcsForWard.m_cTargetColor.a;
        }
        else
        {
            if (GetComponent<RawImage>() == null)
            {
                GetComponent<Image>().color = m_dcsForWard.m_cTargetColor;
            }
            else
            {
                m_dcsForWard.ImageSelf = GetComponent<RawImage>();
                m_dcsForWard.ImageSelf.color = m_dcsForWard.m_cTargetColor;
            }
        }
    }

}
