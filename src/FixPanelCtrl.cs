/*
 * Sends a press on this panel to the button nearest the press, but only if the press lies inside
 * that button's parent level rect. A level whose "Lock" child is active is refused instead.
 * OnPointerDown ranks every active button under m_tButtonRoot by screen distance, takes the
 * nearest button's parent as m_rtLevel and its grandparent as m_rtPanel, then asks
 * PointerDownJudgement. A locked level fills m_strCharter and m_strLevel and raises ErrorMessage.
 * An open one invokes the button's onClick and deactivates this object.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.UI;
[ExecuteInEditMode]
public class FixPanelCtrl : MonoBehaviour, IPointerDownHandler
{
    /// <summary>
    /// Corner buffers reused on each press; GetWorldCorners fills them as bottom-left, top-left,
    /// top-right, bottom-right.
    /// </summary>
    public Vector3[] WorldCorn = new Vector3[4];
    public Vector3[] ScreenCorn = new Vector3[4];
    public Transform m_tButtonRoot;
    public Camera m_camUICam;
    [Space(30)]
    public Button[] m_baAllBtn;
    [Space(30)]
    public RectTransform m_rtPanel;
    [Space(5)]
    public RectTransform m_rtLevel;
    [Space(5)]
    public Button m_bCloset;
    [Space(5)]
    public Vector2 m_vec2PressAchPos;
    public UnityAction ErrorMessage;

    public string m_strCharter;
    public string m_strLevel;
    /// <summary>
    /// Keyed by screen distance from the press to each button; rebuilt on every press.
    /// </summary>
    public Dictionary<float, Button> m_dicDisBtn = new Dictionary<float, Button>();
    public void Awake()
    {
        m_baAllBtn = m_tButtonRoot.GetComponentsInChildren<Button>();
        m_camUICam = GameObject.Find("UICamera").GetComponent<Camera>();
    }

    void OnEnable()
    {
        // Refreshed on every enable, so buttons activated while this object was off are counted;
        // inactive buttons are skipped.
        m_baAllBtn = m_tButtonRoot.GetComponentsInChildren<Button>();
    }

    void Start()
    {
        
    }

    /// <summary>
    /// 外部检测,当前是否点击了关卡
    /// </summary>
    /// <param name="eventData"></param>
    public bool PointerDownJudgement(PointerEventData eventData)
    {
        // Needs m_rtPanel and m_rtLevel set first, which OnPointerDown does. Corners 0 and 2 are
        // bottom-left and top-right, so they give the min and max, and the edges count as inside.
        m_rtLevel.GetWorldCorners(WorldCorn);
        for (int i = 0; i < WorldCorn.Length; i++)
        {
            ScreenCorn[i] = RectTransformUtility.WorldToScreenPoint(m_camUICam, WorldCorn[i]);
        }
        // The level's bounds and the press are both taken in m_rtPanel's local space.
        Vector2 localMin;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(m_rtPanel, ScreenCorn[0], m_camUICam, out localMin);
        Vector2 localMax;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(m_rtPanel, ScreenCorn[2], m_camUICam, out localMax);

        // The press position is also kept in m_vec2PressAchPos.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(m_rtPanel, eventData.position, m_camUICam, out m_vec2PressAchPos);

        bool includeX = m_vec2PressAchPos.x >= localMin.x && m_vec2PressAchPos.x <= localMax.x;
        bool includeY = m_vec2PressAchPos.y >= localMin.y && m_vec2PressAchPos.y <= localMax.y;
        return includeX && includeY;
    }
    
    public void OnPointerDown(PointerEventData eventData)
    {
        // Distances are rebuilt on every press; the button drawn nearest to the press in screen
        // space wins, and of two at the same distance the later one.
        m_dicDisBtn.Clear();

        for (int i = 0; i < m_baAllBtn.Length; i++)
        {
            Vector3 screenPos = RectTransformUtility.WorldToScreenPoint(m_camUICam, m_baAllBtn[i].transform.position);
            float dis = Vector2.Distance(screenPos, eventData.position);
            m_dicDisBtn[dis] = m_baAllBtn[i];
        }
        // Sorting ascending and taking the first entry gives the smallest distance. If there are
        // no buttons, m_bCloset keeps its earlier value.
        m_dicDisBtn = m_dicDisBtn.OrderBy((p) => p.Key).ToDictionary(o => o.Key, o => o.Value);
        foreach (KeyValuePair<float,Button> item in m_dicDisBtn)
        {
            m_bCloset = item.Value;
            break;
        }
        // Assumes the hierarchy panel, then level, then button.
        m_rtPanel = m_bCloset.transform.parent.parent as RectTransform;
        m_rtLevel = m_bCloset.transform.parent as RectTransform;
        if (PointerDownJudgement(eventData))
        {
            // The level must have a child named "Lock", or gameObject is read from null and
            // throws.
            GameObject goLock = m_rtLevel.transform.FindChild("Lock").gameObject;
            if (goLock.activeSelf)
            {
                // Example: "Panel3" becomes "3" and "Level12" becomes "12"; Replace removes every
                // occurrence.
                m_strCharter = m_rtPanel.name.Replace("Panel", string.Empty);
                m_strLevel = m_rtLevel.name.Replace("Level", string.Empty);

                if (ErrorMessage!=null)
                {
                    ErrorMessage();
                }
                Debug.LogError("关卡未解锁");
                return;
            }
            if (m_bCloset.onClick!=null)
            {
                m_bCloset.onClick.Invoke();
                gameObject.SetActive(false);
            }
        }
        else
        {
            Debug.LogError("Click Null");
        }
    }

}
