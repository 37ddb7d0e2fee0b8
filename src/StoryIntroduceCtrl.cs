/*
 * Drives a dialogue box that types one message at a time. ShowMessage calls Init, which lays out
 * the panel on the side named by m_strRect and fills name and portrait, then types m_strTarget
 * over m_fDuration. When typing ends, or when a click skips it with m_bIs set, ShowMessageOver
 * shows the next button, starts a timer and calls OnMsgShowOver. After m_fDurMoveOn seconds the
 * timer calls PlayNextConversion, which runs ShowMessage again with whatever the message fields
 * hold then. PlayConversionOver stops this cycle.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;

public class StoryIntroduceCtrl : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it refers to the most recently awakened instance.
    /// </summary>
    public static StoryIntroduceCtrl Instance = null;
    public CamControl m_camctrl;
    public SoldierControl sc;
    [Header("对话布局")]
    public string m_strRect = string.Empty;
    [Header("对话框")]
    public Text m_texMsgBox;
    [Header("名字框")]
    public Image m_ImgName;
    [Header("名字文本")]
    public Text m_texName;
    [Header("背景图片")]
    public Transform m_tBgImage;
    [Header("头像")]
    public Image m_ImgHead;
    public Sprite m_sprHead;
    [Header("播放下一步按钮")]
    public Button m_btnPlay;
    [Header("消息面板")]
    public GameObject m_goMsgPanel;
    [Header("目标显示对话")]
    public string m_strTarget = string.Empty;
    [Header("目标显示名称")]
    public string m_strShowName = string.Empty;
    [Header("对话完成时间")]
    public float m_fDuration;
    [Header("自动进入下一步的时间")]
    public float m_fDurMoveOn;
    [Header("左边布局")]
    public MsgRect LeftRect;
    [Header("右边布局")]
    public MsgRect RightRect;
    public UnityAction OnMsgShowOver;
    [Header("可快进选项")]
    public bool m_bIs = false;
    /// <summary>
    /// Lets a click skip a message only once; Init clears it.
    /// </summary>
    bool m_bIsJump = false;
    Tweener m_twnMsg;
    void Awake()
    {
        Instance = this;
        // Awake needs scene objects named "MainCamera" and "Player" carrying these components.
        m_camctrl = GameObject.Find("MainCamera").GetComponent<CamControl>();
        sc = GameObject.Find("Player").GetComponent<SoldierControl>();
    }

    // Use this for initialization
    void Start()
    {

    }

    public void HideJoystick()
    {
        sc.FireEnd();
        sc.MoveEnd();
        m_camctrl.Controls = ControlState.GuideHideJoy;
        m_camctrl.SetState(CamControl.CameraState.CS_fllow);
        sc.Refresh();
    }
    public void JoystickInit()
    {
        sc.LeftControl.SetActive(true);
        sc.RightControl.SetActive(true);
        m_camctrl.Controls = ControlState.Normal;
        m_camctrl.SetState(CamControl.CameraState.CS_fllow);
        sc.Refresh();
    }
    [Header("计时")]
    public float m_fSaveTime = 0;
    Coroutine m_cTimeCounter;
    public void Init()
    {
        m_btnPlay.gameObject.SetActive(false);
        // A null handle lets the next ShowMessageOver start a fresh timer.
        m_cTimeCounter = null;
        m_texMsgBox.text = string.Empty;
        m_fSaveTime = 0;
        SetRect();
        m_texName.text = m_strShowName;
        m_ImgHead.sprite = m_sprHead;
        m_goMsgPanel.SetActive(true);
        m_twnMsg = null;
        m_bIsJump = false;
    }
    public void SetRect()
    {
        // Any value other than "L" or "R" leaves the previous layout.
        if (m_strRect == "L")
        {
            m_goMsgPanel.GetComponent<RectTransform>().anchoredPosition = LeftRect.BoxPanelPos.anchoredPosition;
            m_tBgImage.localRotation = Quaternion.Euler(0, 0, 0);
            m_texMsgBox.rectTransform.anchoredPosition = LeftRect.MsgRectPos.anchoredPosition;
            m_ImgName.rectTransform.anchoredPosition = LeftRect.NameRectPos.anchoredPosition;
            m_ImgHead.rectTransform.anchoredPosition = LeftRect.HeadIconRectPos.anchoredPosition;
            m_ImgHead.transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
        else if (m_strRect == "R")
        {
            m_goMsgPanel.GetComponent<RectTransform>().anchoredPosition = RightRect.BoxPanelPos.anchoredPosition;
            // A 180 degree turn about Y mirrors the background for the right side, as it does the
            // portrait below.
            m_tBgImage.localRotation = Quaternion.Euler(0, 180, 0);
            m_texMsgBox.rectTransform.anchoredPosition = RightRect.MsgRectPos.anchoredPosition;
            m_ImgName.rectTransform.anchoredPosition = RightRect.NameRectPos.anchoredPosition;
            m_ImgHead.rectTransform.anchoredPosition = RightRect.HeadIconRectPos.anchoredPosition;
            m_ImgHead.transform.localRotation = Quaternion.Euler(0, 180, 0);
        }
    }
    public void ShowMessage()
    {
        Init();
        // Linear ease reveals the characters at a constant rate over m_fDuration.
        m_twnMsg = m_texMsgBox.DOText(m_strTarget, m_fDuration).SetEase(Ease.Linear);
        m_twnMsg.OnComplete(ShowMessageOver);
        if (m_bIs)
        {
            // The skip check runs only on tween updates, that is while the text is still typing.
            m_twnMsg.OnUpdate(InputCheck);
        }
    }

    void InputCheck()
    {
        if (Input.GetMouseButtonDown(0) && m_bIsJump == false)
        {
            m_bIsJump = true;
            // Replacing the completion callback with an empty one keeps Complete below from
            // calling ShowMessageOver, which is then called once explicitly.
            m_twnMsg.OnComplete(() =>
            {

            });
            m_twnMsg.Complete();
            ShowMessageOver();
        }
    }
    public void ShowMessageOver()
    {
        m_btnPlay.gameObject.SetActive(true);
        // StartCoroutine cannot run on an inactive object, and an existing timer is not doubled.
        if (m_cTimeCounter == null && gameObject.activeSelf)
            m_cTimeCounter = StartCoroutine(TimeCounter());
        if (OnMsgShowOver != null)
        {
            OnMsgShowOver();
        }
    }
    IEnumerator TimeCounter()
    {
        while (true)
        {
            yield return null;
            m_fSaveTime += Time.deltaTime;
            // With m_fDurMoveOn 3, this fires on the first frame where the summed deltas reach 3
            // seconds.
            if (m_fSaveTime >= m_fDurMoveOn)
            {
                PlayNextConversion();
                yield break;
            }
        }
    }
    public void PlayNextConversion()
    {
        // Expects the timer handle set by ShowMessageOver.
        StopCoroutine(m_cTimeCounter);
        ShowMessage();
    }
    public void PlayConversionOver()
    {
        // Clearing the listener and stopping the timer leaves the last message shown with no
        // auto-advance.
        OnMsgShowOver = null;
        m_btnPlay.gameObject.SetActive(false);
        if (m_cTimeCounter != null)
            StopCoroutine(m_cTimeCounter);
    }
}
