/*
 * Lays out a row of page indicator children evenly across a width read from the forward end size
 * of the DoMaskCtrl on this object. Awake caches the child list, that width and the grid's cell
 * size, so the DoMaskCtrl and GridLayoutGroup must be present by then. SetPageCount moves every
 * child out to the parent and brings back only the first pageNum, so the grid lays out just those,
 * separated by equal gaps.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;


public class ButtomPageCtrl : MonoBehaviour {

    public GridLayoutGroup m_glSelf;
    public Transform[] m_tPageArray;

    [Space(5)]
    public Vector2 m_vec2SizeDelta = Vector2.zero;
    [Space(5)]
    public Vector2 m_vec2CellSize = Vector2.zero;

    [Space(10)]
    public int m_nPageCountTest = 1;

    private void Awake()
    {
        m_tPageArray = new Transform[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            m_tPageArray[i] = transform.GetChild(i);
        }

        m_vec2SizeDelta = GetComponent<DoMaskCtrl>().m_dmsForWard.m_vec2End;
        m_glSelf = GetComponent<GridLayoutGroup>();
        m_vec2CellSize = m_glSelf.cellSize;
    }

    public void SetPageCount(int pageNum,bool isActive)
    {
        if (pageNum > m_tPageArray.Length)
        {
            Debug.LogWarning("pageNum   " + pageNum);
            Debug.LogWarning("m_tPageArray.Length   " + m_tPageArray.Length);

            throw new Exception("Error");
        }

        // Splits the width left over after pageNum cells into pageNum + 1 equal gaps, one at each
        // edge and one between each pair; for width 300, cell 40 and 3 pages, (300 - 120) / 4 =
        // 45.
        float tempOffsetX = (m_vec2SizeDelta.x - pageNum * m_vec2CellSize.x) / (pageNum + 1);

        for (int i = 0; i < m_tPageArray.Length; i++)
        {
            m_tPageArray[i].gameObject.SetActive(false);
            m_tPageArray[i].GetComponent<Image>().enabled = false;
            m_tPageArray[i].SetParent(transform.parent, false);    // 虚拟摆位置
        }
        // The left padding takes one gap and the spacing takes the same gap between cells, which
        // centres the row; Convert.ToInt32 rounds 45.5 to the even 46, while spacing keeps the
        // exact float.
        m_glSelf.padding.left = Convert.ToInt32(tempOffsetX);
        m_glSelf.padding.top = 5;
        m_glSelf.spacing = new Vector2(tempOffsetX, 0);

        for (int i = 0; i < pageNum; i++)
        {
            m_tPageArray[i].SetParent(transform, false);
            m_tPageArray[i].gameObject.SetActive(isActive);
            m_tPageArray[i].GetComponent<Image>().enabled = isActive;
        }
    }

    public void SetChildImageActiveFalse(bool isActive)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(isActive);
            transform.GetChild(i).GetComponent<Image>().enabled = isActive;
        }
    }

}
