/*
 * Shows a weapon fire effect while the Animator's layer 0 plays the clip named show02, and hides
 * it once show03 is current.
 */
using UnityEngine;

public class LobbyShowWeaponCtrl : MonoBehaviour
{
    public Animator m_aniSelf;

    [Space(10)]
    public GameObject m_goParticle;

    [Header("和角色模型一起显示时，武器的开火特效"), Space(10)]
    public GameObject m_goSWEff;

    [Header("武器的开火特效_____挂点")]
    public Transform m_tSWPos;

    public bool m_bSoldierUnlock;

    [Space(10)]
    public float totalTime = 1;

    [Space(10)]
    public bool m_bIsPlaying;

    [Space(10)]
    public float m_fDelayTime = float.Epsilon;

    private bool isClip;

    private AnimatorClipInfo[] clipInfos;
    void Awake()
    {
        //人物同时显示和一个人模型的时候开启
        m_goParticle = Instantiate(m_goSWEff, Vector3.zero, Quaternion.identity) as GameObject;

        // The copy sits under the mount point's parent at the mount point's local position, hidden
        // until Play.
        m_goParticle.transform.SetParent(m_tSWPos.parent);
        m_goParticle.transform.localPosition = m_tSWPos.transform.localPosition;
        m_goParticle.transform.localRotation = Quaternion.identity;
        m_goParticle.transform.localScale = Vector3.one;

        m_aniSelf = GetComponent<Animator>();
        m_goParticle.SetActive(false);

        // Sets the global time scale for the whole game, which also scales the Invoke delay below.
        Time.timeScale = totalTime;
    }

    void Update()
    {
        clipInfos = m_aniSelf.GetCurrentAnimatorClipInfo(0);

        isClip = clipInfos[0].clip.name == "show02";
        // m_bIsPlaying stops Invoke from being scheduled again on every frame that show02 stays
        // current, until Stop clears it.
        if (isClip && !m_bIsPlaying)
        {
            m_bIsPlaying = true;
            Invoke("Play", m_fDelayTime);
        }

        clipInfos = m_aniSelf.GetCurrentAnimatorClipInfo(0);
        isClip = clipInfos[0].clip.name == "show03";
        if (isClip)
        {
            if (m_bIsPlaying)
            {
                Stop();
            }
        }
    }

    public void Play()
    {
        m_goParticle.SetActive(true);
    }
    public void Stop()
    {
        m_bIsPlaying = false;
        m_goParticle.SetActive(false);
    }
}
