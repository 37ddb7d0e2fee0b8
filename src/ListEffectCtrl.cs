/*
 * Works on a grid of items inside a ScrollRect. It reorders children by sibling index and reports
 * a child's vertical offset. It also tweens this object up by the height of all rows and back to y
 * 0, using the timings in m_lmUp and m_lmDown.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ListEffectCtrl : MonoBehaviour
{
    public ScrollRect scrollRect;

    [Space]
    public ListMove m_lmUp;
    public ListMove m_lmDown;

    void Awake()
    {
        scrollRect = GetComponentInParent<ScrollRect>();
    }
    //交换位置指定的位置
    public void ExchangeWeaponPos(RectTransform rt2, int index)
    {
        rt2.SetSiblingIndex(index);

    }
    //交换THIS位置
    public void ExchangeWeaponPos(RectTransform rt1, RectTransform rt2)
    {
        //先找到这两个的位置
        int pos1 = rt1.GetSiblingIndex();
        // Both indices are read before either move, since each SetSiblingIndex shifts the other
        // children.
        int pos2 = rt2.GetSiblingIndex();
        //把第1个放到第2个位置
        rt2.SetSiblingIndex(pos1);

        //把第2个放到第1个位置
        rt1.SetSiblingIndex(pos2);
    }

    public Vector2 GetContentPosition(string name)
    {
        Vector2 res = Vector2.zero;
        RectTransform child = transform.Find(name).GetComponent<RectTransform>();
        // The offset is the child's anchored y plus the grid's top padding.
        float y = child.anchoredPosition.y + GetComponent<GridLayoutGroup>().padding.top;
        res = new Vector2(0, y);
        Debug.LogError(res);
        return res;
    }
    public void GetMaxSizeAndPlay()
    {
        int cnt = transform.childCount;//获得孩子数量
        // One row step is the cell height plus the spacing, times the child count: 100 and 10 with
        // 5 children give 550.
        float maxMove = GetComponent<GridLayoutGroup>().cellSize.y + GetComponent<GridLayoutGroup>().spacing.y;
        maxMove *= cnt;
        Vector3 upPos = new Vector3(scrollRect.content.localPosition.x, maxMove, scrollRect.content.localPosition.z);
        Vector3 downPos = new Vector3(scrollRect.content.localPosition.x, 0, scrollRect.content.localPosition.z);
        ////移动UP


        Tweener up = GetComponent<RectTransform>().DOLocalMove(upPos, m_lmUp.Duration);
        up.SetEase(m_lmUp.Ac);
        up.SetDelay(m_lmUp.Delay);


        Tweener down = GetComponent<RectTransform>().DOLocalMove(downPos, m_lmDown.Duration);
        down.SetEase(m_lmDown.Ac);
        down.SetDelay(m_lmDown.Delay);

        up.Play();
        down.Play();
    }
}
