/*
 * Draws an aiming line from this object forward to the nearest hit within 60 units, or the full 60
 * when nothing counts. Hits on the Fly and Partition layers are masked out. Hits on a unit whose
 * UnitHandler id matches one of this object's parent handlers are ignored, so the line passes
 * through its own unit.
 */
using UnityEngine;

public class LaserScope : MonoBehaviour {
	LineRenderer lRenderer;
    UnitHandler[] handlers;
    Transform curParent;
    int layerFly;
    int layerMask;
    float maxDist = 60;

    void Awake()
    {
    }

    void Start()
    {
        layerFly = LayerMask.NameToLayer("Fly");
        // The mask is every layer except Fly and Partition.
        layerMask = ~((1 << LayerMask.NameToLayer("Fly")) | (1 << LayerMask.NameToLayer("Partition")));
        lRenderer =GetComponent<LineRenderer> ();
        lRenderer.SetVertexCount (2);
        handlers=GetComponentsInParent<UnitHandler>();
        curParent = transform.parent;
    }

	void Update ()
	{
        // Refetches the parent handlers whenever the current parent differs from the one recorded
        // at Start.
        if (curParent != transform.parent)
        {
            handlers = GetComponentsInParent<UnitHandler>();
        }
        RaycastHit[] rayInfos = Physics.RaycastAll(transform.position,transform.forward,maxDist,layerMask);
        float min = maxDist;
        UnitHandler handler=null;
        bool skip=false;
        foreach (var ray in rayInfos)
        {         
            if (ray.transform.gameObject.layer != layerFly)
            {
                // Only hits nearer than the current best are examined, so the handler lookup is
                // skipped for farther ones.
                if (min > ray.distance)
                {   
                    handler = ray.transform.GetComponentInParent<UnitHandler>();
                    if (handler != null)
                    {
                        skip = false;
                        foreach (var v in handlers)
                        {
                            if (handler.id == v.id)
                            {
                                skip = true;
                                break;
                            }
                        }

                        if (!skip)
                        {
                            min = ray.distance;
                        }
                    }
                    else
                    {
                        min = ray.distance;   
                    }
                }
            }
        }
            
        lRenderer.SetPosition (0, transform.position);
        lRenderer.SetPosition (1, transform.position + min*transform.forward);
    }
}
