/*
 * Lets other code switch this object's GridLayoutGroup on or off, doing nothing when Awake found
 * none.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


[ExecuteInEditMode]
public class GridLayoutGroupCtrl : MonoBehaviour
{
    public GridLayoutGroup Self;

    public void Awake()
    {
        Self = GetComponent<GridLayoutGroup>();
    }

    public void SetGridLayoutGroup(bool isEnable)
    {
        if (Self!=null)
        {
            Self.enabled = isEnable;
        }
    }

}
