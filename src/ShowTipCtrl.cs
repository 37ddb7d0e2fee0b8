/*
 * Animates a set of UI tips that rise and fade, either as a staggered batch (Play) or one at a
 * time for a queue of strings (PlayMsgQue). Awake stores the first tip's anchored position as the
 * rest position for every tip, and Init moves each tip there and makes its images and texts fully
 * transparent. Each move tween fades its tip in to opaque white when it starts and out to
 * transparent when it completes, over m_fDuration2, then calls OnCheckPlayOver. In queue mode the
 * caller enqueues with AddMsg and reads the front with GetLastMsg, and the completion handler
 * removes that message.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.Events;

public class ShowTipCtrl : MonoBehaviour
{
    [Header("需要向上飞行的Tip数量")]
    public int m_nTipCount = 0;
    [Header("需要向上飞行的最大距离倍数")]
    public float m_fMaxOffset = 4f;
    [Header("单个向上飞行的时间")]
    public float m_fDuration = 1f;
    [Header("单个向上飞行的时间间隔")]
    public float m_fOffset = 0.1f;
    [Header("单个向上飞行的距离间隔")]
    public float m_fOffsetY = 500f;
    public AnimationCurve m_acCurve;

    public RectTransform[] m_rtaChild;
    /// <summary>
    /// Read from the first child in Awake, so m_rtaChild needs at least one element by then.
    /// </summary>
    Vector2 m_vec2DefPos;
    public Queue<string> MsgQue;
    public float m_fTotalDuration;
    public UnityAction OnCheckPlayOver = null;
	void Awake()
	{
        m_vec2DefPos = m_rtaChild[0].anchoredPosition;
        MsgQue = new Queue<string>();
        Init();
	}

	// Use this for initialization
	void Start ()
    {

    }

    public void Init()
    {
        foreach (var tip in m_rtaChild)
        {
            tip.anchoredPosition = m_vec2DefPos;
            Image[] images = tip.GetComponentsInChildren<Image>();
            Text[] texts = tip.GetComponentsInChildren<Text>();
            foreach (var item in images)
            {
                item.color = new Color(1f, 1f, 1f, 0f);
            }
            foreach (var item in texts)
            {
                item.color = new Color(1f, 1f, 1f, 0);
            }
        }
    }
    public void SetTotalDuration()
    {
        m_fTotalDuration = 0f;
        // Last tip start plus its move plus the fade-out: with duration 1, three tips, offset 0.1
        // and m_fDuration2 0.5, this is 1 + 2*0.1 + 0.5 = 1.7 seconds.
        m_fTotalDuration = m_fDuration + (m_nTipCount-1) * m_fOffset + m_fDuration2;      
    }
    public float GetTotalDuration(int cnt)
    {
        // Also sets how many tips the next Play animates, so cnt must not exceed
        // m_rtaChild.Length.
        m_nTipCount = cnt;
        m_fTotalDuration = 0f;
        m_fTotalDuration = m_fDuration + (m_nTipCount - 1) * m_fOffset + m_fDuration2;
        return m_fTotalDuration;
    }
    [SpaceAttribute(30)]
    public bool m_bColorEnd;
    public AnimationCurve m_acCurveColor;
    public float m_fDuration2; 

    public void Play()
    {
        Init();
        float maxOffset = m_fMaxOffset;
        for (int i = 0; i < m_nTipCount; i++)
        {
            RectTransform tip = m_rtaChild[i];
            // Later tips travel one step less: with m_fMaxOffset 4 and m_fOffsetY 500, tip 0 rises
            // 2000 and tip 1 rises 1500. The target is local, as the move.
            float offsetY = tip.localPosition.y + m_fOffsetY * maxOffset;
            Tweener twn = tip.DOLocalMoveY(offsetY, m_fDuration).SetEase(m_acCurve);
            // Tip i starts i*m_fOffset seconds late, and its OnStart fade-in waits for that delay
            // too.
            twn.SetDelay(i * m_fOffset);
            twn.OnStart(() =>
            {
                FadeSelf(tip,Color.white);
            });
            twn.OnComplete(() =>
            {
                FadeSelf(tip, new Color(1f,1f,1f,0f));
                // Runs once per tip, so a listener is called m_nTipCount times per Play.
                if (OnCheckPlayOver != null)
                    OnCheckPlayOver();
            });
            maxOffset--;
            twn.Play();
        }
    }

    public void FadeSelf(RectTransform tip,Color c)
    {
        // Tweens every child Image and Text to the full color c, so RGB is forced to white as well
        // as alpha.
        Image[] images = tip.GetComponentsInChildren<Image>();
        Text[] texts = tip.GetComponentsInChildren<Text>();
        foreach (var item in images)
        {
            item.DOColor(c, m_fDuration2).SetEase(m_acCurveColor);
        }
        foreach (var item in texts)
        {
            item.DOColor(c, m_fDuration2).SetEase(m_acCurveColor);
        }
    }

    public void PlayMsgQue()
    {
        RectTransform tip = m_rtaChild[0];
        tip.gameObject.SetActive(true);
        // Always uses the first tip and the full m_fMaxOffset distance.
        float offsetY = tip.localPosition.y + m_fOffsetY * m_fMaxOffset;
        Tweener twn = tip.DOLocalMoveY(offsetY, m_fDuration).SetEase(m_acCurve);
        twn.OnStart(() =>
        {
            FadeSelf(tip, Color.white);
        });
        twn.OnComplete(() =>
        {
            FadeSelf(tip, new Color(1f, 1f, 1f, 0f));
            // Without a listener the tip stays active at its raised position and the message stays
            // in the queue.
            if (OnCheckPlayOver != null)
            {
                tip.gameObject.SetActive(false);
                MsgQue.Dequeue();
                // Resetting matters because the next move target is computed from the tip's
                // current local position.
                m_rtaChild[0].anchoredPosition = m_vec2DefPos;
                OnCheckPlayOver();
            }
        });
        twn.Play();
    }
    public void AddMsg(string msg)
    {
        MsgQue.Enqueue(msg);
    }
    public int GetMsgCnt()
    {
        return MsgQue.Count;
    }
    public string GetLastMsg()
    {
        // Peek gives the oldest message, the one now playing; an empty queue or a null front gives
        // an empty string.
        if(MsgQue.Count > 0 && MsgQue.Peek() != null)
        {
            return MsgQue.Peek();
        }
        return string.Empty;
    }
}
