/*
 * Walks the hierarchy under this transform. Each child whose name matches a ReplaceItem loses its
 * Image and its children, and gets the item's prefab instantiated beneath it. Matched children are
 * not searched further, while unmatched ones are descended into recursively.
 */
using UnityEngine;
using UnityEngine.UI;

public class BatchReplace : MonoBehaviour
{
    public ReplaceItem[] mReplaceItems;

    public void RelaceAll()
    {
        if (mReplaceItems.Length > 0)
        {
            Relace(transform);
        }
    }

    private void Relace(Transform tr)
    {
        bool replaced = false;
        for (int i = 0; i < tr.childCount; i++)
        {
            Transform tr_child = tr.GetChild(i);
            replaced = false;
            for (int j = 0; j < mReplaceItems.Length; j++)
            {
                var item = mReplaceItems[j];
                if (item.name.Equals(tr_child.gameObject.name))
                {
                    DelChild(tr_child);
                    tr_child.DetachChildren();
                    var go = GameObject.Instantiate(item.prefabe);
                    go.name = item.prefabe.name;
                    // Passing false keeps the prefab's own local position, rotation and scale
                    // relative to the matched child.
                    go.transform.SetParent(tr_child,false);
                    replaced = true;
                }
            }
            if (!replaced)
            {
                Relace(tr_child);
            }
        }
    }

    private void DelChild(Transform tr)
    {
        var image = tr.GetComponent<Image>();
        DestroyImmediate(image);
        // Counts down from the last index because DestroyImmediate removes each child at once,
        // which shifts the indices after it.
        for (int i = tr.childCount - 1; i >= 0; i--)
        {
            var go = tr.GetChild(i).gameObject;
            DestroyImmediate(go);
        }
    }
}
