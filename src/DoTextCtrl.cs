/*
 * Animates a UI Text as a counter from the integer it currently shows to m_nEndValue, using
 * DOTween on the setting's start value. Each update writes the value with the optional prefix
 * m_strPlus and suffix m_strPlus2, then widens the rect to fit the text. OnPlayForwardOver fires
 * when the count ends. SetForWardEndValue and SetEndFlag only store values, so they affect the
 * next PlayForward.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using MyNameSpace;
using UnityEngine.Events;
 

public class DoTextCtrl : MonoBehaviour

{
    public DoTextSetting m_dtsForward;
    public UnityEvent OnPlayForwardOver=new UnityEvent();
    [Tooltip("结束标志")]
    public string m_strEndFlag=string.Empty;
    [Tooltip("正向动画前连接字符")]
    public string m_strPlus;

    [Tooltip("正向动画后连接字符")]
    public string m_strPlus2;

    public void PlayForward()
    {
        // The start value is parsed from the label's current text. The label must hold an integer,
        // optionally within the affixes an earlier play wrote and followed by the end flag, or
        // Convert.ToInt32 throws.
        m_dtsForward.TextSelf = GetComponent<Text>();
        string strText = m_dtsForward.TextSelf.text;
        if (!string.IsNullOrEmpty(m_strPlus) && strText.StartsWith(m_strPlus))
            strText = strText.Substring(m_strPlus.Length);
        if (!string.IsNullOrEmpty(m_strPlus2) && strText.EndsWith(m_strPlus2))
            strText = strText.Substring(0, strText.Length - m_strPlus2.Length);
        // With an empty flag, EndsWith is true; Split with no separator characters then splits on
        // whitespace, so only the text before the first space is parsed.
        if (strText.EndsWith(m_strEndFlag))
        {
            // Each flag character is a separator and the first piece is kept: with flag "%", the
            // text "120%" parses as 120.
            strText = strText.Split(m_strEndFlag.ToCharArray())[0];
            m_dtsForward.m_nStartValue = System.Convert.ToInt32(strText);
        }
        else
        {
            m_dtsForward.m_nStartValue = System.Convert.ToInt32(strText);
        }
        // The tween writes each step back into m_nStartValue, so after it completes the start
        // value equals the end value.
        DOTween.To(() => m_dtsForward.m_nStartValue,
            x => m_dtsForward.m_nStartValue = x,
            m_dtsForward.m_nEndValue,
            m_dtsForward.m_fDuration)
            .OnUpdate(()=> {
                string strValue = string.Empty;
                // Affixes are added only when non-empty, matching the stripping done before
                // parsing, so a later play can read the text back.
                if (null!= m_strPlus && string.Empty!=m_strPlus && null!=m_strPlus2 && string.Empty!=m_strPlus2)
                {
                    strValue = m_strPlus + m_dtsForward.m_nStartValue.ToString() + m_strPlus2;
                }
                else if (null!=m_strPlus && string.Empty!=m_strPlus)
                {
                    strValue = m_strPlus + m_dtsForward.m_nStartValue.ToString();
                }
                else if (null != m_strPlus2 && string.Empty != m_strPlus2)
                {
                    strValue = m_dtsForward.m_nStartValue.ToString() + m_strPlus2;
                }
                else{
                    strValue = m_dtsForward.m_nStartValue.ToString();
                }
                m_dtsForward.TextSelf.text =strValue;
                // preferredWidth reflects the text just assigned, so the width follows the digit
                // count while the height stays unchanged.
                float fPreferredWidth = m_dtsForward.TextSelf.preferredWidth;
                RectTransform sr = m_dtsForward.TextSelf.GetComponent<RectTransform>();
                sr.sizeDelta = new Vector2(fPreferredWidth, sr.sizeDelta.y);
            }
            ).SetEase(m_dtsForward.m_easeSelf)
            .SetDelay(m_dtsForward.m_fDelay)
            .OnComplete(() => {
                OnPlayForwardOver.Invoke();
            });
    }

    public void SetForWardEndValue(int value)
    {
        m_dtsForward.m_nEndValue = value;
    }

    public void SetPlusString()
    {
        // Ignores both affixes and writes "+" with the current counter value, which equals
        // m_nEndValue after a finished tween.
        m_dtsForward.TextSelf.text = "+" + m_dtsForward.m_nStartValue.ToString();
    }

    public void SetEndFlag(string str)
    {
        m_strEndFlag = str;
    }
}
