/*
 * Moves a grid inside a ScrollRect to preset positions by index. init() must run first: it caches
 * the grid, ScrollRect and the first GraphicRaycaster under the root, then measures the grid by
 * setting the normalized position to one end, reading the anchored position and setting the other
 * end. SetPositionByIndex jumps and MoveContent tweens the grid's x to an entry of m_faPosiY,
 * which this code never fills. During the tween the raycaster is off, so UI clicks are ignored.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

/// <summary>
/// 元素下跳功能
/// </summary>
public class ScrollRectContentPostionCtl : MonoBehaviour
{
    public float mGridMaxPosY;

    public GridLayoutGroup mGlg;
    public RectTransform mGrid;
    public ScrollRect mScrollRect;
    public float mCellDy;
    public float mC_sY;
    private float m_fPosiY;
    public float[] m_faPosiY;

    public float mDverticalNormalizedPosition = -1;

    public bool isY = true;

    private GraphicRaycaster m_grCanves;

    public void init()
    {
        m_grCanves = transform.root.GetComponentInChildren<GraphicRaycaster>(true);
        if (mGlg == null)
        {
            mGlg = GetComponentInChildren<GridLayoutGroup>();
        }
        mGrid = mGlg.transform.GetComponent<RectTransform>();
        mScrollRect = GetComponent<ScrollRect>();

        if (isY)
        {
            mScrollRect.verticalNormalizedPosition = 0;
            //获取格子最多能向下移动多远
            mGridMaxPosY = mGrid.anchoredPosition3D.y;
            //计算出单个格子边距
            mCellDy = (mGrid.sizeDelta.y - mGridMaxPosY - mGlg.cellSize.y) / 2;
            //计算出:一个格子  加上一个缝隙
            mC_sY = (mGlg.cellSize.y + mGlg.spacing.y);
            //重新置 0 Y
            mScrollRect.verticalNormalizedPosition = 1;
        }
        else
        {
            //重新置 0 Y
            mScrollRect.horizontalNormalizedPosition = 1;
            //获取格子最多能向下移动多远
            mGridMaxPosY = Mathf.Abs(mGrid.anchoredPosition3D.x);
            //计算出单个格子边距
            mCellDy = (mGrid.sizeDelta.x - mGridMaxPosY - mGlg.cellSize.x) / 2;
            //计算出:一个格子  加上一个缝隙
            mC_sY = (mGlg.cellSize.x + mGlg.spacing.x);
            mScrollRect.horizontalNormalizedPosition = 0;
        }
    }

    public void SetPositionByIndex(float k)
    {
        m_fPosiY = mGrid.anchoredPosition.y;
        // int.Parse(k.ToString()) accepts only whole values: 2 becomes index 2, while 2.5 yields
        // "2.5" and throws a FormatException. The y is kept as is.
        mGrid.anchoredPosition = new Vector2(m_faPosiY[int.Parse(k.ToString())], m_fPosiY);
    }

    public void SetverticalNormalizedPositionByIndex(float k)
    {
        MoveContent(k);
    }

    public void MoveContent(float k)
    {
        // DOTween moves localPosition.x over 0.3 seconds; OnStart and OnComplete switch the
        // raycaster off and back on around it.
        mGrid.DOLocalMoveX(m_faPosiY[int.Parse(k.ToString())], 0.3f)
            .OnStart(() =>
            {
                m_grCanves.enabled = false;
            })
            .OnComplete(() =>
            {
                m_grCanves.enabled = true;
            });
    }
}
