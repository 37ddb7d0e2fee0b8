/*
 * Shows and hides a RawImage by tweening the radial blur's SampleDist through a chain of steps
 * from m_issShow or m_issDisapper. Each step has its own target, time and ease. The show chain
 * starts at 1 and enables the image once SampleDist is at least 0.3, and the hide chain disables
 * it when the chain completes. Starting either chain kills the other. PlayForward and PlayBack
 * schedule the chains after m_fDelayForward or m_fDelayBack.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;
using MyNameSpace;

public class ImageEffectCtrl : MonoBehaviour
{

    public ImageEffect_RadialBlur m_ierbSelf;

    public MyNameSpace.ImageShakeSetting[] m_issShow;

    public MyNameSpace.ImageShakeSetting[] m_issDisapper;

    private Sequence m_sShow;

    private Sequence m_sDisapper;

    public RawImage m_riSelf;

    public float m_fDelayForward = 0.5f;

    public float m_fDelayBack = 0.5f;

    private void Awake()
    {
        m_ierbSelf = GetComponentInChildren<ImageEffect_RadialBlur>(true);
        m_riSelf = GetComponentInChildren<RawImage>(true);
        // The image starts hidden, and only a show chain turns it on.
        m_riSelf.enabled = false;
    }

    private void SetRawImageTrue()
    {
        m_ierbSelf.SampleDist = 1f;
        if (m_sDisapper != null) m_sDisapper.Kill();
        m_sShow = DOTween.Sequence();
        for (int i = 0; i < m_issShow.Length; i++)
        {
            Tween temp_tween = DOTween.To(() => { return m_ierbSelf.SampleDist; }, x => { m_ierbSelf.SampleDist = x; }, m_issShow[i].SampleDist, m_issShow[i].SampleDisTime);
            temp_tween.SetEase(m_issShow[i].m_easeSelf);
            m_sShow.Append(temp_tween);
        }

        m_sShow.OnUpdate(() => {
            // Checked on every update of the chain, so the image appears on the first frame the
            // value reaches 0.3, not at the end.
            if (m_ierbSelf.SampleDist >= 0.3f)
            {
                m_riSelf.enabled = true;
            }
        });
        m_sShow.PlayForward();
    }
    private IEnumerator _SetRawImageTrue()
    {
        yield return new WaitForSeconds(m_fDelayForward);
        m_ierbSelf.SampleDist = 1f;
        SetRawImageTrue();
    }

    private void SetRawImageFalse()
    {
        if (m_sShow != null) m_sShow.Kill();
        m_sDisapper = DOTween.Sequence();
        for (int i = 0; i < m_issDisapper.Length; i++)
        {
            Tween temp_tween = DOTween.To(() => { return m_ierbSelf.SampleDist; }, x => { m_ierbSelf.SampleDist = x; }, m_issDisapper[i].SampleDist, m_issDisapper[i].SampleDisTime);
            temp_tween.SetEase(m_issDisapper[i].m_easeSelf);
            m_sDisapper.Append(temp_tween);
        }
        m_sDisapper.PlayForward();
        m_sDisapper.OnComplete(() => {
            m_riSelf.enabled = false;
        });
    }
    private IEnumerator _SetRawImageFalse()
    {
        yield return new WaitForSeconds(m_fDelayBack);
        SetRawImageFalse();
    }
    void Play(PlayStyle style)
    {
        if (m_ierbSelf == null) { return; }
        // Stops a hide waiting in its coroutine and a reveal scheduled by Invoke.
        StopAllCoroutines();
        CancelInvoke("_SetRawImageTrue2");
        switch (style)
        {
            case PlayStyle.Forward:
                // The forward path uses Invoke and the back path a coroutine. Both are cleared
                // above, so only the latest request runs.
                Invoke("_SetRawImageTrue2",m_fDelayForward);
                break;
            case PlayStyle.Back:
                StartCoroutine(_SetRawImageFalse());
                break;
            default:
                break;
        }
    }

    public void SetObjTrue()
    {
        // Runs through a coroutine, so a later PlayForward or PlayBack cancels it through
        // StopAllCoroutines.
        StartCoroutine(_SetRawImageTrue());
    }
    public void _SetRawImageTrue2()
    {
        m_ierbSelf.SampleDist = 1f;
        SetRawImageTrue();
    }
    public void PlayForward()
    {
        Play(PlayStyle.Forward);
    }
    public void PlayBack()
    {
        Play(PlayStyle.Back);
    }


}
