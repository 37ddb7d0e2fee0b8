/*
 * Plays a timed volley for a boss shot. Calling OnSkillAnimEffective with BossShootEffect starts a
 * countdown in FixedUpdate that fires one missile per shootInterval, in array order. Each shot
 * restarts that missile's scale animation from zero and tells the parent UnitHandler which fire
 * point was used. The volley ends after the last missile or on BossShootEnd, and animations
 * already started keep running to completion.
 */
using UnityEngine;
using System;

public class SkillAnimEffective : MonoBehaviour
{

    //射出物体的缩放比例动画，射出顺序为数组排列顺序
    public Transform[] shootMissiles;

    //射出的点，和shootMissiles 一一对应
    public Transform[] firePoints;

    //执行上下2个比例动画的间隔
    public float missilesAnimWaitTime;

    //单个缩放动画的执行时间
    public float missilesAnimExecuteTime = 0.5f;

    //发射的时间间隔
    public float shootInterval = 0.1f;
    //发射开始的标记
    private bool shootStart;
    //发射物下次取下标
    private int shootIdx;
    //发射的时间计数器
    private float currInterval;
    /// <summary>
    /// Found in Start among this object's parents, and every shot needs it.
    /// </summary>
    private UnitHandler handler;
    private SkillAnimEffectiveItem[] animItems;
    // Use this for initialization
    void Start()
    {
        this.shootStart = false;
        int n = this.shootMissiles.Length;
        animItems = new SkillAnimEffectiveItem[n];
        for (int i = 0; i < n; i++)
        {
            // Each item records the missile's scale at Start, before any shot sets it to zero.
            animItems[i] = new SkillAnimEffectiveItem(this.shootMissiles[i]);
        }
        handler = this.gameObject.GetComponentInParent<UnitHandler>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        //每帧增加射出的时间
        float dt = Time.fixedDeltaTime;
        if (this.shootStart)
        {
            currInterval -= dt;
            if (currInterval <= 0)
            {
                // Adding the interval back keeps any overshoot. With interval 0.1 and 0.02 s
                // steps, a shot fires every fifth step.
                currInterval += shootInterval;
                this.OnShootMoveNext();
            }
        }

        this.UpdateAnim(dt);
    }

    //刷新每个缩放比例动画的播放
    void UpdateAnim(float dt)
    {
        // Before the first shot no item has started, so nothing is updated.
        if (shootIdx <= 0)
        {
            return;
        }

		// Only missiles already fired are animated, and finished ones are skipped.
		for (int i = 0; i < shootIdx; i++) {
			SkillAnimEffectiveItem item = animItems [i];
			if (!item.IsDone ()) {
				item.Update (dt);
			}
		}
    }

    void OnSkillAnimEffective(string name)
    {
        if ("BossShootEffect".Equals(name))
        {
            this.OnShootStart();
        }
        else if ("BossShootEnd".Equals(name))
        {
            this.OnShootEnd();
        }

    }

    void OnShootMoveNext()
    {
        this.shootIdx += 1;


        //一个实体比例动画结束
        //发射下个物体
        SkillAnimEffectiveItem item = animItems[shootIdx - 1];
        item.Begin(this.missilesAnimWaitTime, this.missilesAnimExecuteTime);
        // firePoints must be at least as long as shootMissiles, because both arrays are read with
        // the same index.
        handler.OnShootEffectiveEvent( this.firePoints[shootIdx-1].gameObject);


        if (this.shootIdx >= this.shootMissiles.Length)
        {
            //最后一个射物射完了，发射结束了
            this.OnShootEnd();
        }
    }

    void OnShootStart()
    {
        // The first shot comes one full interval after the start event.
        this.currInterval = this.shootInterval;
        this.shootStart = true;

        //初始化，选择从第几个开始的比例动画执行
        this.shootIdx = 0;

    }

    void OnShootEnd()
    {
        shootStart = false;
    }


}

/// <summary>
/// 缩放类
/// </summary>
public class SkillAnimEffectiveItem
{

    private Transform shootMissile;

    /// <summary>
    /// The target scale for the grow animation.
    /// </summary>
    private Vector3 originScale;
    //前后2个比例动画之间的间隔
    private float mWaitTime;
    private float mAnimTime;

    //记录当前缩放动画执行时间
    private float mRunningTime;
    /// <summary>
    /// Each item waits mWaitTime, then grows its missile from zero to its original scale over
    /// mAnimTime.
    /// </summary>
    private int mState = ItemType.WAIT;

    public SkillAnimEffectiveItem(Transform transform)
    {
        shootMissile = transform;
        originScale = shootMissile.localScale;
    }

    public void Begin(float waitTime, float animTime)
    {
        mWaitTime = waitTime;
        mAnimTime = animTime;
        mRunningTime = 0;
        mState = ItemType.WAIT;
        shootMissile.localScale = Vector3.zero;
    }

    //动画刷新
    public void Update(float dt)
    {
        if (mState == ItemType.WAIT)
        {
            mRunningTime += dt;
            if (mRunningTime >= mWaitTime)
            {
                mState = ItemType.EFFECT;
                // Carrying the leftover time into the grow phase keeps that phase in step with the
                // clock.
                mRunningTime -= mWaitTime;
            }
        }
        else if (mState == ItemType.EFFECT)
        {
            mRunningTime += dt;
            // Lerp clamps the fraction to 1, so the scale stops at originScale. Example with wait
            // 0.2, anim 0.5 and 0.02 s steps: about 10 steps of waiting, then 25 steps of growth.
            shootMissile.localScale = Vector3.Lerp(Vector3.zero, originScale, mRunningTime / mAnimTime);
        }
    }

    public bool IsDone()
    {
        // An item that never began stays in WAIT and is never done.
        return mState == ItemType.EFFECT && mRunningTime >= mAnimTime;
    }
}

public class ItemType
{
    public const int WAIT = 1;
    public const int EFFECT = 2;
}
