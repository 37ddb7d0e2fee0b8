/*
 * Grows a sphere from this object's position after Begin and reports what it overlaps each frame.
 * Update adds spreadSpeed times frame time to the radius and stops growing at maxRadius. It passes
 * every collider inside the sphere to onCollisionsHandler, which setColliderDelegate can point at
 * a Lua function.
 */
using UnityEngine;

/// <summary>
/// 球形伤害区域半径渐变检测
/// </summary>
public class OverlapSphereDynamic : MonoBehaviour
{

    [Tooltip("最大半径")]
    [SerializeField]
    public float maxRadius = 1f;

    [Tooltip("扩散速度")]
    [SerializeField]
    public float spreadSpeed;

    
    /// <summary>
    /// Receives the full overlap list every frame, so a collider that stays inside is reported
    /// again each frame.
    /// </summary>
    public CollisionsHandler onCollisionsHandler;
    private float mRadius = 0;
    private bool isBegin = false;

    public int _layerMask = 0;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (isBegin == false)
        {
            return;
        }
        // Example with spreadSpeed 4, maxRadius 1 and 0.1 s frames: the radius goes 0.4, then 0.8,
        // then 1.2, which is clamped to 1 and ends growth. That last frame still queries at radius
        // 1.
        mRadius = mRadius + spreadSpeed * Time.deltaTime;
        if (mRadius > maxRadius)
        {
            mRadius = maxRadius;
            isBegin = false;
        }

        // A mask of 0 uses the overload without a mask, which tests all layers.
        if (_layerMask == 0)
        {
            Collider[] cs = Physics.OverlapSphere(transform.position, mRadius);
            if (onCollisionsHandler != null && cs.Length > 0)
                onCollisionsHandler(cs);
        }
        else
        {
            Collider[] cs = Physics.OverlapSphere(transform.position, mRadius, _layerMask);
            if (onCollisionsHandler != null && cs.Length > 0)
                onCollisionsHandler(cs);
        }
    }

    public void setColliderDelegate(LuaInterface.LuaFunction func, LuaInterface.LuaTable tab)
    {
        onCollisionsHandler = (Collider[] others) =>
        {
            // The table is passed as the first argument, ahead of the collider array.
            func.Call(tab, others);
        };
    }

    /// <summary>
    /// 开始渐变检测，已经开始时不重新开始
    /// </summary>
    /// <param name="layMask">检测的层，0 表示所有层</param>
    public void Begin(int layMask,bool force)
    {
        // A running expansion is not restarted, and the new mask is ignored until it finishes.
        if (isBegin) return;

        _layerMask = layMask;
        isBegin = true;
        mRadius = 0;
    }




    public void Begin()
    {
        Begin(0,false);
    }

    public void Begin(int layMask)
    {
        Begin(layMask,false);
    }

}
