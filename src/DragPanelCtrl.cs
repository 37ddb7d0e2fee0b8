/*
 * Scrolls a vertical grid list by hand instead of through its ScrollRect, and forwards clicks to
 * item buttons. Awake disables the parent ScrollRect and finds the grid, the mask, a descendant
 * whose name ends in "Base" and the "UICamera" camera. Start derives the row pitch and the scroll
 * limit m_fMaxY. OnDrag moves the content's local Y within [0, m_fMaxY], and with m_bAutoScroll
 * on, OnEndDrag tweens the content to the row of the item nearest the Base. m_tItems is rebuilt
 * from the grid's children before each nearest-item search.
 */
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using DG.Tweening;


///<summary>
/// 此拖拽组件的作用：拖动列表内容（限制在滚动范围内），点击时触发对应元素的按钮，
///                   开启自动回滚时松手后回滚到离基准点最近的元素
///</summary>
///
[ExecuteInEditMode]
public class DragPanelCtrl : MonoBehaviour, IDragHandler, IPointerDownHandler, IPointerClickHandler, IEndDragHandler
{
    public ScrollRect m_srList;

    [Header("布局组件")]
    public GridLayoutGroup m_glContent;
    GameObject m_goStart;

    [Space(10)]
    [Header("子物体元素")]
    public RectTransform[] m_tItems;

    [Header("列表根节点")]
    public Transform m_tTargetRoot;

    [Header("背景遮罩")]
    public RectTransform m_rtMask;

    [Header("列最多显示元素数量")]
    public int m_nColumnMaxCnt;

    [Header("是否使用手动滑动设置值")]
    public bool m_bUseSetValue = false;
    public float m_fSetValue = 0f;

    [Header("最后下拉限制的滚动值")]
    public float m_fMaxY;

    private float m_fSingleSize;

    public Camera m_camUICam;

    [Header("是否使用按钮增强响应功能")]
    public bool m_bButtonPlus = false;

    [Space(50)]
    [Header("采用自动回滚")]
    public bool m_bAutoScroll = false;
    [Header("最后回滚的基准点")]
    public Transform m_tTargetBase;
    [Header("最近的一项")]
    public RectTransform m_rtCloseItem;

    [Header("按下时的点")]
    public Vector2 m_vec2FD = Vector2.zero;
    [Header("抬起时的点")]
    public Vector2 m_vec2FU = Vector2.zero;
    [Header("按下~抬起时的点的偏移值")]
    public Vector2 m_vec2Offset = Vector2.zero;

    void Awake()
    {
        // 下拉区域列表
        m_srList = transform.GetComponentInParent<ScrollRect>();
        // 内容布局组件
        m_glContent = m_srList.transform.GetComponentInChildren<GridLayoutGroup>(true);
        // 拖拽元素板块
        m_rtMask = m_srList.transform.GetComponentInChildren<Mask>(true).GetComponent<RectTransform>();
        // With the ScrollRect disabled it no longer handles drags, so only OnDrag and the tween
        // move the content.
        if (m_srList != null)
        {
            // 禁用Scroll组件
            m_srList.enabled = false;
        }
        // 获取需要拖动的目标
        m_tTargetRoot = m_glContent.GetComponent<RectTransform>();
        // 回滚基准点
        Transform[] tChilds = transform.GetComponentsInChildren<Transform>(true);
        // GetComponentsInChildren lists this object first and then its descendants depth first;
        // the break keeps the first name ending in "Base".
        foreach (Transform item in tChilds)
        {
            if (item.name.EndsWith("Base"))
            {
                m_tTargetBase = item;
                break;
            }
        }

        m_camUICam = GameObject.Find("UICamera").GetComponent<Camera>();
    }

    void Start()
    {
        // 获取单体元素
        m_fSingleSize = m_glContent.cellSize.y + m_glContent.spacing.y;
        // Counts whole rows that fit in the mask. Example: a 400-high mask and rows of 100 plus 10
        // spacing give floor(3.64) = 3; with 10 children at 2 per row the next line gives 5 - 3 =
        // 2 hidden rows.
        m_nColumnMaxCnt = Mathf.FloorToInt(m_rtMask.sizeDelta.y / m_fSingleSize);
        // 元素总列数-最大显示列数
        int nColumnHideCnt = Mathf.CeilToInt(m_tTargetRoot.childCount / (float)m_glContent.constraintCount) - m_nColumnMaxCnt;
        // 最大滚动值
        // 支持手动设置
        if (m_bUseSetValue)
        {
            m_fMaxY = m_fSetValue;
        }
        else
        {
            // The content's height less the mask's. Example: 10 children, 2 per row, rows of 100
            // with a spacing of 10, a 400-high mask and 20 top padding. That is 5 rows, so
            // 5*100 - 10 + 20 - 400 = 110.
            m_fMaxY = ((nColumnHideCnt + m_nColumnMaxCnt) * m_fSingleSize) - m_glContent.spacing.y + m_glContent.padding.top + m_glContent.padding.bottom - m_rtMask.sizeDelta.y;
        }

        // 限制不能小于0
        if (m_fMaxY < 0f)
        {
            // A list shorter than the mask gives a negative limit; at 0 the clamp in OnDrag pins
            // the content at the top.
            m_fMaxY = 0f;
        }
    }

    /// <summary>
    /// 拖拽事件
    /// </summary>
    /// <param name="eventData"></param>
    public void OnDrag(PointerEventData eventData)
    {
        // 获取x
        float targetPosX = m_tTargetRoot.localPosition.x;
        // 获取y
        float targetPosY = m_tTargetRoot.localPosition.y;

        // 获取偏移值 Y
        targetPosY += eventData.delta.y;
        // clamp限制
        targetPosY = Mathf.Clamp(targetPosY, 0f, m_fMaxY);

        // Each frame adds the pointer's Y delta to the current position and keeps X. Example: at
        // 100 with delta 30 and m_fMaxY 110, Y becomes 110.
        m_srList.content.localPosition = new Vector2(targetPosX, targetPosY);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (m_bButtonPlus)
        {
            // FindClosestItem(pos) returns null only when there are no children, and then
            // .gameObject throws.
            m_goStart = FindClosestItem(eventData.position).gameObject;
            // GetComponent checks only the nearest item itself, not its children.
            Button btn = m_goStart.GetComponent<Button>();

            if (btn != null && !eventData.dragging)
            {
                btn.onClick.Invoke();
            }
            return;
        }

        // pointerEnter is the object under the pointer, possibly a child graphic of an item; only
        // a Button on that exact object fires.
        m_goStart = eventData.pointerEnter;
        // The drag check stops a click from firing when the release ends a drag, on both paths.
        if (m_goStart != null && !eventData.dragging)
        {
            Button btn = m_goStart.GetComponent<Button>();
            if (btn != null)
            {
                btn.onClick.Invoke();
            }
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!m_bAutoScroll)
        {
            return;
        }

        RectTransformUtility.ScreenPointToLocalPointInRectangle(m_tTargetRoot.GetComponent<RectTransform>(), eventData.position, eventData.pressEventCamera, out m_vec2FD);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (!m_bAutoScroll)
        {
            return;
        }

        RectTransformUtility.ScreenPointToLocalPointInRectangle(m_tTargetRoot.GetComponent<RectTransform>(), eventData.position, eventData.pressEventCamera, out m_vec2FU);
        // 取绝对值
        m_vec2Offset.y = Mathf.Abs(m_vec2FD.y - m_vec2FU.y);

        // 获取元素
        m_tItems = new RectTransform[m_tTargetRoot.childCount];

        for (int i = 0, n = m_tTargetRoot.childCount; i < n; i++)
        {
            m_tItems[i] = m_tTargetRoot.GetChild(i).GetComponent<RectTransform>();
        }

        // Sibling index divided by constraintCount in integer math gives the row. Example: index 5
        // at 2 per row is row 2; times a pitch of 110 gives 220, clamped to an m_fMaxY of 110.
        m_rtCloseItem = FindClosestItem().GetComponent<RectTransform>();

        // 行索引值 * 单行间距 = 回滚值
        float offset = (m_rtCloseItem.GetSiblingIndex() / m_glContent.constraintCount) * m_fSingleSize;

        // 转正值
        offset = Mathf.Abs(offset);
        // 矫正处理，防止死角Jump
        offset = Mathf.Clamp(offset, 0f, m_fMaxY);

        // 偏移值小于行高 则不需要设置
        if (offset < m_glContent.cellSize.y)
        {
            // The offset is a whole number of rows, so this only triggers when m_fMaxY is below
            // one cell height. Example: m_fMaxY 60 and cells of 100 clamp the offset to 60, which
            // snaps to 0.
            offset = 0f;
        }

        m_srList.content.DOLocalMoveY(offset, 0.1f);
    }

    /// <summary>
    /// 查找最近的元素
    /// </summary>
    /// <returns></returns>
    Transform FindClosestItem()
    {
        if (!m_bAutoScroll)
        {
            return null;
        }


        int nItemCnt = m_tItems.Length;
        float[] fDistance = new float[nItemCnt];
        for (int i = 0; i < nItemCnt; i++)
        {
            fDistance[i] = Mathf.Abs(m_tTargetBase.transform.position.y - m_tItems[i].transform.position.y);
        }

        float fMinVal = Mathf.Min(fDistance);
        int nCloseIndex = -1;
        for (int i = 0; i < nItemCnt; i++)
        {
            if (fMinVal == fDistance[i])
            {
                // There is no break, so among equal distances the highest index wins.
                nCloseIndex = i;
            }
        }
        return m_tItems[nCloseIndex];
    }

    RectTransform FindClosestItem(Vector2 pos)
    {
        transform.rectTransform().sizeDelta = m_rtMask.sizeDelta;

        // 获取元素
        m_tItems = new RectTransform[m_tTargetRoot.childCount];

        for (int i = 0, n = m_tTargetRoot.childCount; i < n; i++)
        {
            m_tItems[i] = m_tTargetRoot.GetChild(i).GetComponent<RectTransform>();
        }
        
        Dictionary<float, RectTransform> itemsByDistance = new Dictionary<float, RectTransform>();

        for (int i = 0; i < m_tItems.Length; i++)
        {
            // Items are projected through m_camUICam to screen points, so the distance is in the
            // same pixels as pos.
            Vector2 point = RectTransformUtility.WorldToScreenPoint(m_camUICam, m_tItems[i].transform.position);
            float fDistance = Vector2.Distance(point, pos);
            // Distances are used as dictionary keys; of two items at exactly the same screen
            // distance the later one is kept.
            itemsByDistance[fDistance] = m_tItems[i];
        }

        // 按距离排序
        itemsByDistance = itemsByDistance.OrderBy(p => p.Key).ToDictionary(p => p.Key, o => o.Value);

        foreach (var item in itemsByDistance)
        {
            m_rtCloseItem = item.Value;
            return item.Value;
        }

        return null;
    }

    /// <summary>
    /// 元素初始化
    /// </summary>
    public void ItemInit()
    {
        // 初始化
        m_tItems = new RectTransform[m_tTargetRoot.childCount];

        for (int i = 0, n = m_tTargetRoot.childCount; i < n; i++)
        {
            m_tItems[i] = m_tTargetRoot.GetChild(i).GetComponent<RectTransform>();
            m_tItems[i].pivot = new Vector2(0.5f, 0.5f);
            if (m_tItems[i].GetComponent<Button>() != null)
            {
                // A disabled Button ignores its own pointer events, yet onClick.Invoke in
                // OnPointerClick still runs its listeners, so clicks reach items only through this
                // component.
                m_tItems[i].GetComponent<Button>().enabled = false;
            }
        }
    }
}
