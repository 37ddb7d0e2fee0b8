/*
 * Finds what a laser beam hits by casting a fan of parallel rays across its width. After
 * StartRaycast, each Update keeps the nearest hit on the mask layers and GetHitInfo returns it;
 * Shield hits and units whose UnitHandler id matches one of the beam's parent handlers are
 * ignored. GetAllHitInfo gathers every hit in front of the first wall on each ray.
 * GetAllHitWallInfo looks only for the nearest wall. All three share mMinDistance: each ray is
 * limited to the nearest hit found so far, so later rays only look closer.
 */
using UnityEngine;
using System.Collections.Generic;
public class LaserRaycast : MonoBehaviour
{
    RaycastHit hitInfo;
    float mSideOffset;
    public float maxLength = 1;
    public float rayWidth = 1;
    /// <summary>
    /// Spacing between side rays; rayWidth is compared with it to choose one, two or many rays.
    /// </summary>
    float m_RayWidthInterval = 1;
    public float rayWidthInterval{set{m_RayWidthInterval = value;}}
    Vector3 v3y = Vector3.up;
    Vector3 left;
    Vector3 right;
    RaycastHit hitInfoTemp;
    RaycastHit[] rayInfos;
    List<RaycastHit> allHitInfo = new List<RaycastHit>();
    UnitHandler[] handlers;
    bool startRayCast;
    int layerSheild;
    int layerWall;
    int layerMoveWall;
    int layerMask;
    /// <summary>
    /// Reset to maxLength at the start of each Update and GetAllHitWallInfo search, then lowered
    /// with every accepted hit.
    /// </summary>
    float mMinDistance = 1;

    void Awake()
    {
        layerSheild = LayerMask.NameToLayer("Shield");
        layerWall = LayerMask.NameToLayer("Wall");
        layerMoveWall = LayerMask.NameToLayer("MoveWall");
        //照射到的层级
        layerMask = (1 << LayerMask.NameToLayer("Shield")) | (1 << LayerMask.NameToLayer("Wall")) | (1 << LayerMask.NameToLayer("Monster")) | (1 << LayerMask.NameToLayer("Player")) | (1 << LayerMask.NameToLayer("Solider")) | (1 << LayerMask.NameToLayer("MoveWall")) | (1 << LayerMask.NameToLayer("RegionBox"))|(1<<LayerMask.NameToLayer("DragBall"));
    }
    public void StartRaycast()
    {
        // The parent handlers are read only here, so the list of units to ignore is not refreshed
        // afterwards.
        handlers = transform.GetComponentsInParent<UnitHandler>();//瞄准击中的单位
        startRayCast = true;
    }
    void Update()
    {
        if (!startRayCast)
            return;
            
        mMinDistance = maxLength;
            
        // Clearing first means a frame with no accepted hit returns a RaycastHit whose transform
        // is null, which LaserDraw reads as full length.
        hitInfo = new RaycastHit();//瞄准击中
        // With an interval of 1: width 0.2 (below 0.3) casts one centre ray; width 0.8 casts two
        // rays at ±0.4; width 3 casts the centre, ±1, and the edges at ±1.5.
        if (rayWidth < m_RayWidthInterval*0.3f)
        {
            hitInfo = TryRaycast (Vector3.zero);
        }
        else
        {
            if (rayWidth <= m_RayWidthInterval)
            {
                // These are the two horizontal perpendiculars to the beam. If the beam points
                // straight up or down, the cross product is zero and every side ray starts at the
                // centre.
                left = Vector3.Cross (v3y, transform.forward).normalized;
                right = Vector3.Cross (transform.forward, v3y).normalized;
                hitInfo = TryRaycast (left * rayWidth * 0.5f);
                hitInfo = TryRaycast (right * rayWidth * 0.5f);
            }
            else
            {   
                left = Vector3.Cross (v3y, transform.forward).normalized;
                right = Vector3.Cross (transform.forward, v3y).normalized;
                hitInfo = TryRaycast (Vector3.zero);
                mSideOffset = m_RayWidthInterval;
                while (mSideOffset < rayWidth * 0.5f)
                {
                    hitInfo = TryRaycast (left * mSideOffset);
                    hitInfo = TryRaycast (right * mSideOffset);
                    mSideOffset += m_RayWidthInterval;
                }
                hitInfo = TryRaycast (left * rayWidth * 0.5f);
                hitInfo = TryRaycast (right * rayWidth * 0.5f);
            }
        }
    }
    public RaycastHit GetHitInfo()
    {
        return hitInfo;
    }
    /// <summary>
    /// Each ray adds all hits in front of the first wall it meets, then caps mMinDistance at that
    /// wall for the rays after it. A unit crossed by several rays appears once per ray, and Shield
    /// hits and the beam's own units are not filtered here.
    /// </summary>
    public RaycastHit[] GetAllHitInfo(){
        allHitInfo.Clear ();
                        if (rayWidth < m_RayWidthInterval * 0.3f) {
                                TryRaycastAll (Vector3.zero);
                        } else {
                                if (rayWidth <= m_RayWidthInterval) {
                                        left = Vector3.Cross (v3y, transform.forward).normalized;
                                        right = Vector3.Cross (transform.forward, v3y).normalized;
                                        TryRaycastAll (left * rayWidth * 0.5f);
                                        TryRaycastAll (right * rayWidth * 0.5f);
                                } else {
                                        left = Vector3.Cross (v3y, transform.forward).normalized;
                                        right = Vector3.Cross (transform.forward, v3y).normalized;
                                        TryRaycastAll (Vector3.zero);
                                        mSideOffset = m_RayWidthInterval;
                                        while (mSideOffset < rayWidth * 0.5f) {
                                                TryRaycastAll (left * mSideOffset);
                                                TryRaycastAll (right * mSideOffset);
                                                mSideOffset += m_RayWidthInterval;
                                        }
                                        TryRaycastAll (left * rayWidth * 0.5f);
                                        TryRaycastAll (right * rayWidth * 0.5f);
                                }
                        }

                        return allHitInfo.ToArray ();

                }


    /// <summary>
    /// Casts a centre ray and two rays offset a tenth of rayWidth to each side, against Wall and
    /// MoveWall only. Each side ray is capped at the nearest wall so far and replaces it only when
    /// closer. When no wall lies within maxLength, it returns a default hit with a null collider.
    /// </summary>
    public RaycastHit GetAllHitWallInfo(){//激光穿透
        mMinDistance = maxLength;
        RaycastHit wallHit;
        if(Physics.Raycast(transform.position,transform.forward,out wallHit,mMinDistance,(1<<layerWall)|(1<<layerMoveWall)))
        {
            mMinDistance = wallHit.distance;
        }
        left = Vector3.Cross (v3y, transform.forward).normalized;
        right = Vector3.Cross (transform.forward, v3y).normalized;
        RaycastHit sideHit;
        if(Physics.Raycast(transform.position+left*rayWidth*0.1f,transform.forward,out sideHit,mMinDistance,(1<<layerWall)|(1<<layerMoveWall))){
            // A null collider means the centre ray missed, so any side hit is taken.
            if(wallHit.collider==null||sideHit.distance<wallHit.distance){
                wallHit=sideHit;
                mMinDistance = wallHit.distance;
            }
        }
        if(Physics.Raycast(transform.position+right*rayWidth*0.1f,transform.forward,out sideHit,mMinDistance,(1<<layerWall)|(1<<layerMoveWall))){
            if(wallHit.collider==null||sideHit.distance<wallHit.distance){
                wallHit=sideHit;
                mMinDistance = wallHit.distance;
            }
        }
        return wallHit;
    }

    RaycastHit TryRaycast(Vector3 offset)
    {
        bool skip;
        Vector3 pos = transform.position + offset;
        // RaycastAll gives no order, so every hit is compared with mMinDistance rather than taking
        // the first.
        RaycastHit[] rayInfos = Physics.RaycastAll (pos, transform.forward, mMinDistance, layerMask);//射线上所有被击中的物体
        foreach (var ray in rayInfos) 
        {
            // Shield is in layerMask but is never kept here, so a Shield neither stops the beam
            // nor shortens later rays.
            if (ray.transform.gameObject.layer != layerSheild && mMinDistance > ray.distance)
            {
                var handler = ray.transform.GetComponentInParent<UnitHandler>();
                if (handler != null)
                {
                    skip = false;
                    // A unit with the same id as any handler above the beam is skipped, so the
                    // beam does not stop on the object that carries it.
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
                        hitInfo=ray;
                        mMinDistance=ray.distance;
                    }
                }
                else
                {
                    hitInfo=ray;
                    mMinDistance=ray.distance;
                }
            }
        }
        // Returns the field, so when this ray finds nothing closer, the best hit from earlier rays
        // in the fan passes through unchanged.
        return hitInfo;
    }

	void TryRaycastAll(Vector3 offset)
	{
		Vector3 pos = transform.position + offset;
		rayInfos = Physics.RaycastAll (pos, transform.forward, mMinDistance, layerMask);//射线上所有被击中的物体
		// Nearest first, so the loop stops at the first wall and keeps nothing beyond it.
		System.Array.Sort(rayInfos, (a, b) => a.distance.CompareTo(b.distance));
		int len = rayInfos.Length;
		for(int i=0;i<len;i++){
			var ray=rayInfos[i];
			// The first wall ends this ray, and its distance caps the rays that follow.
			if (ray.transform.gameObject.layer == layerWall || ray.transform.gameObject.layer == layerMoveWall) {
				mMinDistance = ray.distance;
				break;
			}
			allHitInfo.Add(ray);
		}
	}
}
