/*
 * Spins a target around z by whole turns, stops at an end angle, then raises OnPlayOver.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;

public class LuckTurnCtrl : MonoBehaviour
{
    public float m_fCircleCnt;
    public float m_fDuration;
    public float m_fEndZAix;
    public Transform m_tTarget;

    private Tweener m_tDoRotate;
    public AnimationCurve m_acRotate;

    public UnityEvent OnPlayOver;

    void Start()
    {
        // Makes the event only when none was assigned, so listeners added before Start stay.
        if (OnPlayOver == null)
            OnPlayOver = new UnityEvent();
    }
    public void Play()
    {
        // For example, 3 turns and an end of 45 give -1035. FastBeyond360 keeps the full turns
        // instead of taking the shortest path, and the curve sets the easing.
        float z = m_fCircleCnt * -360 + m_fEndZAix;
        Vector3 v = new Vector3(0, 0, z);
        m_tDoRotate = m_tTarget.DOLocalRotate(v, m_fDuration, RotateMode.FastBeyond360);
        m_tDoRotate.SetEase(m_acRotate);
        m_tDoRotate.OnComplete(() =>
        {
            OnPlayOver.Invoke();
        });
    }
}
