/*
 * Moves a scroll list's content up and down by dragging this object, within a limit taken from the
 * grid layout and the mask. Start finds the first ScrollRect under the hierarchy root, then its
 * GridLayoutGroup and Mask. It disables that ScrollRect and this object's Button, and computes the
 * limit once through GetContenMaxY. OnDrag then shifts the content by the pointer's vertical
 * delta, clamped to 0..m_fMaxY. OnPointerClick passes clicks that are not drags on to the disabled
 * Button's onClick.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
/// <summary>
/// 展示列表移动,挂在前景物体
/// </summary>
///<para>
/// 原理 动态计算对应控制的Mask的sizeDelta.y和顶部的Content的高度,并且在此脚本的控制下,展示列表运动
/// </para>
/// <para>
/// 有个填坑,如果假设每一行指定几个元素,那么GridLayouGroup.padding的top定位是有问题的
/// 解决方法是,如果需要控制top定位为0,把GridLayouGroup的padding.left为padding的top的两倍
/// </para>
[ExecuteInEditMode]
public class DragButton : MonoBehaviour, IDragHandler, IPointerClickHandler
{
    #region 点击可以拖拽列表
    public ScrollRect m_srList;
    [Header("布局组件")]
    public GridLayoutGroup m_glContent;
    private GameObject m_goStart;
    [Header("子物体元素")]
    [Space(10)]
    public RectTransform[] m_tItems;
    [Header("列表根节点")]
    public Transform m_tTargetRoot;
    [Header("背景遮罩")]
    public RectTransform m_rtMask;
    [Header("列最多显示元素数量")]
    public int m_nColumnMaxCnt;
    [Header("是否使用手动滑动设置值")]
    public bool m_bUseSetValue;
    /// <summary>
    /// Used as m_fMaxY when m_bUseSetValue is set; the floor at zero still applies.
    /// </summary>
    public float m_fSetValue;
    [Header("最后下拉限制的滚动值")]
    public float m_fMaxY;
    /// <summary>
    /// Row pitch: cell height plus vertical spacing, set by GetContenMaxY.
    /// </summary>
    private float m_fSingleSize;
    [Header("UI相机")]
    public Camera m_camUICam;

    private void Awake()
    {
     
    }

    void Start()
    {
        m_srList = transform.root.GetComponentInChildren<ScrollRect>();
        m_glContent = m_srList.transform.GetComponentInChildren<GridLayoutGroup>(true);
        m_rtMask = m_srList.transform.GetComponentInChildren<Mask>(true).GetComponent<RectTransform>();

        if (m_srList != null)
        {
            // With the ScrollRect disabled, its own dragging and inertia no longer move the
            // content, so OnDrag alone positions it.
            m_srList.enabled = false;
        }
        m_tTargetRoot = m_glContent.GetComponent<RectTransform>();
        if (transform.GetComponent<Button>() != null)
        {
            // The Button no longer fires by itself; OnPointerClick invokes its onClick only for
            // presses that were not drags.
            transform.GetComponent<Button>().enabled=false;
        }
        // An object named "UICamera" must exist, or GetComponent is called on null and throws.
        m_camUICam = GameObject.Find("UICamera").GetComponent<Camera>();
        // The limit is computed once, so later changes to the child count or mask size are not
        // picked up until GetContenMaxY runs again.
        GetContenMaxY();
    }

    void GetContenMaxY()
    {
        // The content's height less the mask's. Example: cellSize.y 100, spacing.y 20, mask
        // height 500 gives a row pitch of 120 and 4 visible rows. 22 children with
        // constraintCount 3 make 8 rows; with padding.top 10 the limit is 8*120-20+10-500 = 450.
        m_fSingleSize = m_glContent.cellSize.y+m_glContent.spacing.y;
        // Counts the whole rows that fit in the mask's height (floored), overwriting any Inspector
        // value.
        m_nColumnMaxCnt = Mathf.FloorToInt(m_rtMask.sizeDelta.y / m_fSingleSize);

        int hiddenRowCnt = Mathf.CeilToInt(m_tTargetRoot.childCount / (float)m_glContent.constraintCount) - m_nColumnMaxCnt;
        if (m_bUseSetValue)
        {
            m_fMaxY = m_fSetValue;
        }
        else
        {
            m_fMaxY = (hiddenRowCnt + m_nColumnMaxCnt) * m_fSingleSize-m_glContent.spacing.y+m_glContent.padding.top+m_glContent.padding.bottom-m_rtMask.sizeDelta.y;
        }
        // When every row fits, the formula goes negative; the floor keeps the Clamp range in
        // OnDrag valid, so the list simply cannot move.
        if (m_fMaxY<0)
        {
            m_fMaxY = 0;
        }
    }
    
    #endregion

    public void OnPointerClick(PointerEventData eventData)
    {
        // A release that ends a drag of the list is no click.
        if (transform.GetComponent<Button>() != null && !eventData.dragging)
        {
            transform.GetComponent<Button>().onClick.Invoke();
        }
    }

    public void OnDrag(PointerEventData eventData)
    {       
        float posX = m_srList.content.localPosition.x;
        float posY = m_srList.content.localPosition.y;
        posY += eventData.delta.y;
        // Only y changes and x is kept. Example: y 440, delta.y 30 and m_fMaxY 450 give 450, so
        // the last row stops at the mask's bottom.
        posY = Mathf.Clamp(posY, 0, m_fMaxY);
        m_srList.content.localPosition = new Vector2(posX, posY);
    }

}
