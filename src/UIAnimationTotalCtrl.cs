/*
 * Plays every tween controller under this object as one UI animation. Awake collects the move,
 * color, mask and scale controllers from active children, and the image effect controllers
 * including inactive ones. StarPlay plays all of them forward, adding the image effects when
 * m_bIsPlayImageShake is set. StarPlayBack plays the image effects back when that flag is set, and
 * plays the other controllers back itself only when there are no image effect controllers.
 * SetInitStage and SetEndStage snap every controller to its start or end state without animating.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using MyNameSpace;

public class UIAnimationTotalCtrl : MonoBehaviour
{

    [SpaceAttribute(5)]
    public DoColorCtrl[] m_dsDoColorArarry;
    [SpaceAttribute(5)]
    public DoAnchorMoveCtrl[] m_dsDoMoveArarry;
    [SpaceAttribute(5)]
    public DoMaskCtrl[] m_dsDoMaskArarry;
    [SpaceAttribute(5)]
    public DoScaleCtrl[] m_dsDoScaleArarry;
    [SpaceAttribute(5)]
    public bool m_bIsPlayImageShake;

    [SpaceAttribute(5)]
    public ImageEffectCtrl[] m_iecCtrl;
    [SpaceAttribute(30)]
    public float m_fPlayForWardDuration;
    [SpaceAttribute(2)]
    public float m_fPlayBackDuration;

    void Awake()
    {
        // Without the true argument, controllers on inactive children are skipped; components on
        // this object are included.
        m_dsDoMaskArarry = GetComponentsInChildren<DoMaskCtrl>();
        m_dsDoMoveArarry = GetComponentsInChildren<DoAnchorMoveCtrl>();
        m_dsDoColorArarry = GetComponentsInChildren<DoColorCtrl>();
        m_dsDoScaleArarry = GetComponentsInChildren<DoScaleCtrl>();
        // True includes inactive children, so hidden effects are still found.
        m_iecCtrl = GetComponentsInChildren<ImageEffectCtrl>(true);
        List<float> aniList = new List<float>();
        for (int i = 0; i < m_dsDoMoveArarry.Length; i++)
        {
            // Total forward time per move is delay plus duration, sorted ascending: durations 0.5
            // and 0.3 with delays 0.2 and 0 give [0.3, 0.7].
            float f = m_dsDoMoveArarry[i].m_dmsForward.m_fDuration + m_dsDoMoveArarry[i].m_dmsForward.m_fDelay;
            aniList.Add(f);
        }
        aniList.Sort();
        List<float> aniList2 = new List<float>();
        for (int i = 0; i < m_dsDoMoveArarry.Length; i++)
        {
            // The same total for the back tweens.
            float f = m_dsDoMoveArarry[i].m_dmsBack.m_fDuration + m_dsDoMoveArarry[i].m_dmsBack.m_fDelay;
            aniList2.Add(f);
        }
        aniList2.Sort();
    }

    public void StarPlay()
    {
        PlayOtherForWard();

        if (m_bIsPlayImageShake)
        {
            foreach (var item in m_iecCtrl)
            {
                item.PlayForward();
            }
        }
    }

    public void StarPlayBack()
    {
        if (m_bIsPlayImageShake)
        {
            foreach (var item in m_iecCtrl)
            {
                item.PlayBack();
            }
        }
        // With any ImageEffectCtrl present, even when m_bIsPlayImageShake is false, the move,
        // color, mask and scale controllers are not played back here.
        if (m_iecCtrl.Length == 0)
        {
            PlayOtherBack();
        }
    }


    public void PlayOtherForWard()
    {
        for (int i = 0; i < m_dsDoMoveArarry.Length; i++)
        {
            // Move controllers take a direction argument, while the other kinds have separate
            // forward and back methods.
            m_dsDoMoveArarry[i].Play(PlayStyle.Forward);
        }

        for (int i = 0; i < m_dsDoColorArarry.Length; i++)
        {
            m_dsDoColorArarry[i].PlayForward();
        }

        for (int i = 0; i < m_dsDoMaskArarry.Length; i++)
        {
            m_dsDoMaskArarry[i].PlayForward();
        }

        for (int i = 0; i < m_dsDoScaleArarry.Length; i++)
        {
            m_dsDoScaleArarry[i].PlayForward();
        }
    }
    public void PlayOtherBack()
    {
        for (int i = 0; i < m_dsDoMoveArarry.Length; i++)
        {
            m_dsDoMoveArarry[i].Play(PlayStyle.Back);
        }

        for (int i = 0; i < m_dsDoColorArarry.Length; i++)
        {
            m_dsDoColorArarry[i].PlayBack();
        }

        for (int i = 0; i < m_dsDoMaskArarry.Length; i++)
        {
            m_dsDoMaskArarry[i].PlayBack();
        }

        for (int i = 0; i < m_dsDoScaleArarry.Length; i++)
        {
            m_dsDoScaleArarry[i].PlayBack();
        }
    }

    public void SetInitStage()
    {
        for (int i = 0; i < m_dsDoColorArarry.Length; i++)
        {
            m_dsDoColorArarry[i].SetInitStage();
        }

        for (int i = 0; i < m_dsDoMoveArarry.Length; i++)
        {
            // The start state of a move is where its back tween ends.
            m_dsDoMoveArarry[i].GetComponent<RectTransform>().anchoredPosition = m_dsDoMoveArarry[i].m_dmsBack.m_vec2End;
        }

        for (int i = 0; i < m_dsDoMaskArarry.Length; i++)
        {
            m_dsDoMaskArarry[i].SetInitStage();
        }

        for (int i = 0; i < m_dsDoScaleArarry.Length; i++)
        {
            m_dsDoScaleArarry[i].SetInitStage();
        }
    }

    public void SetEndStage()
    {
        for (int i = 0; i < m_dsDoColorArarry.Length; i++)
        {
            m_dsDoColorArarry[i].SetEndStage();
        }

        for (int i = 0; i < m_dsDoMoveArarry.Length; i++)
        {
            // The end state of a move is where its forward tween ends.
            m_dsDoMoveArarry[i].GetComponent<RectTransform>().anchoredPosition = m_dsDoMoveArarry[i].m_dmsForward.m_vec2End;
        }

        for (int i = 0; i < m_dsDoMaskArarry.Length; i++)
        {
            m_dsDoMaskArarry[i].SetEndStage();
        }

        for (int i = 0; i < m_dsDoScaleArarry.Length; i++)
        {
            m_dsDoScaleArarry[i].SetEndStage();
        }
    }
}
