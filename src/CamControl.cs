/*
 * Drives a camera through a state machine. Public event methods pick a CameraState, often start a
 * DOTween path on the camera's transform, and set a completion callback that moves on to the next
 * state. LateUpdate then aims and follows per state each frame, so tweens mostly move the camera
 * while LateUpdate mostly decides where it looks. On boss levels the look point is a weighted spot
 * between FllowTarget and TargetBoss instead of the target alone. Every SetState also switches the
 * player's SoldierControl on only in the follow state, and only when Controls does not report the
 * Disable flag.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;

public class CamControl:MonoBehaviour
{
    /// <summary>
    /// Values after CS_ini count up from 2 in declared order. LateUpdate has branches only for ini,
    /// born, fllow, over, success, eliteborn and eliteland; in the other states the camera moves
    /// only by a running tween, or not at all.
    /// </summary>
    public enum CameraState
    {
        CS_nul = 0,   //无状态
        CS_ini = 1,   //初始化状态
        CS_born,      //出生
        CS_fllow,     //跟随
        CS_eliteborn, //elite出现时画面
        CS_eliteland, //elite出现后回到正常画面
        CS_over,      //奖励
        CS_success,   //结算摄像机与玩家一起转
        CS_dead,      //死亡
        CS_timerover, //时间结束
        CS_pause,
        CS_exit,      //结束
    }
    
    /// <summary>
    /// Source of the SoldierControl, and the reference point for the time-over path and the victory
    /// turn; following, landing and elite-landing positions use FllowTarget instead.
    /// </summary>
    public Transform player;
    public Transform FllowTarget;
    public Transform SuccessLook;

 
    /// <summary>
    /// Assigned in Start and used by SetState on every state change, so Start must have run before
    /// InitCam or any other state method is called.
    /// </summary>
    private SoldierControl sc;
    public DOTweenAnimation Shake;

    //boss Level
    public Transform TargetBoss;

    //Born
    [Space(20)]
    public float BornTime = 1.0f;
    /// <summary>
    /// Only InitCam reads this: x and z are added to FllowTarget's position, but y is used as an
    /// absolute height.
    /// </summary>
    public Vector3 bornOffset;
    /// <summary>
    /// Offsets from FllowTarget's position that become the landing-path waypoints in PlayerLand and
    /// PlayerLand_GuideState1.
    /// </summary>
    public Vector3[] BornPoints;

    //EliteBorn
    [Space(20)]
    public float EliteBornTime = 1.0f;
    /// <summary>
    /// EliteBorn uses only z (along the elite's forward) and y (along its up); x is ignored.
    /// </summary>
    public Vector3 EliteBornOffset;

    private Quaternion mCurOri = new Quaternion();
    private Quaternion mEliteBornOri = new Quaternion();

    //follow
    [Space(20)]
    public Vector3 offset;



    private Vector3 lookAddPos = Vector3.zero;      //摄像机镜头移动偏移值

    private CameraState mCameraState;

    /// <summary>
    /// Camera position relative to the boss-level look point, used in the follow state and in the
    /// boss landing tween; CS_over uses offset instead.
    /// </summary>
    public Vector3 BossOffset;
    [Space(20)]
    public float ThresholdDis = 8f;                                 //boss和主角的距离的阈值
    public float HeightFix = 0.4f;                                  //修正值
    public float CenterOffset = 0.1f;                               //focus点的偏移系数
    public float CenterMoveSmoothing = 1f;                          //focus点的移速
    public float lookOriSmoothing = 1;                              //摄像机镜头随角色转动而偏移的移速

    //Dead
    [Space(20)]
    public float DeadTime = 1f;
    /// <summary>
    /// Offsets from player's position that make up the time-over path; unlike BornPoints, no end
    /// point is appended.
    /// </summary>
    public Vector3[] DeadPoints;

    //Success
    [Space(20)]
    public float SuccessTime = 1.0f;

    /// <summary>
    /// Invoked, if set, after the normal, boss and guide landing paths finish.
    /// </summary>
    public UnityAction OnBornEnd;
    public UnityAction OnEliteBornEnd;
    public UnityAction OnTimeOverEnd;

    private Transform self;
    private bool mBossLevel = false;

    /// <summary>
    /// Chooses in BornEnd between sc.Reset and sc.PlayerBornEnd; Reset clears it.
    /// </summary>
    public bool mHaveConversion = false;

    public ControlState Controls = ControlState.Normal;

    void Start()
    {
        self = transform;
        lookAddPos = Vector3.zero;

        sc = player.GetComponent<SoldierControl>();
    }

    /// <summary>
    /// Places the camera over FllowTarget and aims at it. Example: target at (3,1,5) and bornOffset
    /// (0,10,-6) give (3,10,-1), because the target's y is not added. CS_ini then keeps re-aiming
    /// every frame until a landing tween takes over.
    /// </summary>
    public void InitCam(bool bossLevel)
    {
        mBossLevel = bossLevel;
        lookAddPos = Vector3.zero;
        time = 0;
        Controls = ControlState.Normal;

        Vector3 fo = FllowTarget.position;
        transform.position = new Vector3(fo.x + bornOffset.x, bornOffset.y, fo.z + bornOffset.z);
        transform.LookAt(FllowTarget);

        SetState(CameraState.CS_ini);
    }

    /// <summary>
    /// Returns to CS_nul, where LateUpdate moves nothing, and drops the boss target and level flag
    /// so GetCenterPos falls back to FllowTarget alone.
    /// </summary>
    public void Reset()
    {
        TargetBoss = null;
        mBossLevel = false;
        mHaveConversion = false;
        Controls = Controls.Set(ControlState.Normal);

        SetState(CameraState.CS_nul);
    }

    public void SetState(CameraState state)
    {
        mCameraState = state;

        // The soldier control is enabled only in the follow state and only while Disable is not
        // among the Controls flags; every other state disables it.
        if(state == CameraState.CS_fllow && !Controls.AnyFlagsSet(ControlState.Disable))
        {
            sc.SetActive(true);
        }
        else
        {
            sc.SetActive(false);
        }
    }

    /// <summary>
    /// Non-boss levels only; boss levels get their landing from SetCameraFollowBoss. Example: two
    /// BornPoints give a three-point path: both offsets shifted onto FllowTarget, then
    /// FllowTarget.position + offset. That last point is where the non-boss follow state puts the
    /// camera while lookAddPos is still zero.
    /// </summary>
    public void PlayerLand()
    {
        if(!mBossLevel)
        {
            Vector3[] tPoints = new Vector3[BornPoints.Length + 1];
            BornPoints.CopyTo(tPoints, 0);
            int i = 0;
            for(; i < BornPoints.Length; i++)
            {
                tPoints[i] = tPoints[i] + FllowTarget.position;
            }
            tPoints[i] = FllowTarget.position + offset;

            // Open CatmullRom path at constant speed; rotation is left to LateUpdate's CS_born
            // branch, which keeps aiming at FllowTarget.
            self.DOPath(tPoints, BornTime, PathType.CatmullRom, PathMode.Full3D, 10, null).SetOptions(false)
                .SetEase(Ease.Linear).OnComplete(BornEnd);

            // The state is set after the tween starts; BornEnd switches to CS_fllow when the tween
            // finishes.
            SetState(CameraState.CS_born);
        }
    }

    /// <summary>
    /// Same path as PlayerLand, but with no boss-level check, and it ends in BornEnd_Guide.
    /// </summary>
    public void PlayerLand_GuideState1()
    {
        Vector3[] tPoints = new Vector3[BornPoints.Length + 1];
        BornPoints.CopyTo(tPoints, 0);
        int i = 0;
        for (; i < BornPoints.Length; i++)
        {
            tPoints[i] = tPoints[i] + FllowTarget.position;
        }
        tPoints[i] = FllowTarget.position + offset;

        self.DOPath(tPoints, BornTime, PathType.CatmullRom, PathMode.Full3D, 10, null).SetOptions(false)
            .SetEase(Ease.Linear).OnComplete(BornEnd_Guide);

        SetState(CameraState.CS_born);
    }

    public void SetCameraFollowBoss(Transform bossTrans = null,float delay = 1)
    {
        TargetBoss = bossTrans;
        if(mBossLevel && TargetBoss != null)
        {
            // Invoke finds the method by its string name, so this string must keep matching
            // DotweenBoosBorn. When the level is not a boss level or bossTrans is null, nothing is
            // scheduled, but TargetBoss is still replaced.
            Invoke("DotweenBoosBorn", delay);
            
        }
    }

    /// <summary>
    /// Swaps the boss target without a tween; passing null makes GetCenterPos and GetDisHeight use
    /// the player only.
    /// </summary>
    public void ReSetCameraFollowBoss(Transform bossTrans = null)
    {
        TargetBoss = bossTrans;
    }

    void DotweenBoosBorn()
    {
        // mBossLevel is read again at call time, after the Invoke delay.
        if(mBossLevel)
        {
            Vector3[] tPoints = new Vector3[1];
            Vector3 centerPos = GetCenterPos();
            Vector3 bornPos = centerPos + BossOffset;
            // A single waypoint sends the camera from where it is straight to the boss follow
            // spot: center plus BossOffset plus the distance push.
            tPoints[0] = bornPos + GetDisHeight(bornPos, centerPos);
            self.DOPath(tPoints, BornTime, PathType.CatmullRom, PathMode.Full3D, 10, null).SetOptions(false)
                .SetEase(Ease.Linear).OnComplete(BornEnd);
            // Restarts the factor CS_born uses to swing the look point toward the center.
            time = 0;
            SetState(CameraState.CS_born);
        }
    }

    /// <summary>
    /// Example: player z 0, boss z 4, ThresholdDis 8, CenterOffset 0.1 give (0-4)/8*0.1 = -0.05, so
    /// the Lerp factor is 0.45, slightly toward the player. A z gap of 8 or more clamps the factor
    /// to between 0.4 and 0.6. With no boss the player's position is returned.
    /// </summary>
    Vector3 GetCenterPos()
    {
        if(TargetBoss != null)
        {
            float offsetWeight = (FllowTarget.position.z - TargetBoss.position.z) / ThresholdDis * CenterOffset;
            offsetWeight = Mathf.Clamp(offsetWeight, -CenterOffset, CenterOffset);
            return Vector3.Lerp(FllowTarget.position, TargetBoss.position, 0.5f + offsetWeight);
        }
        return FllowTarget.position;
    }

    /// <summary>
    /// Pushes the camera away from the look point when player and boss are far apart. Example: 13
    /// units apart with ThresholdDis 8 and HeightFix 0.4 give a 2-unit push along the direction
    /// from lookPos to selfPos. Below the threshold, or without a boss, the push is zero.
    /// </summary>
    Vector3 GetDisHeight(Vector3 selfPos,Vector3 lookPos)
    {
        if(TargetBoss == null)
            return Vector3.zero;

        Vector3 targetHeightAddPos;
        Vector3 FS = FllowTarget.position - TargetBoss.position;
        float magnitude = FS.magnitude;
        if(magnitude >= ThresholdDis)
        {
            targetHeightAddPos = (selfPos - lookPos).normalized * (magnitude - ThresholdDis) * HeightFix;
        }
        else
        {
            targetHeightAddPos = Vector3.zero;
        }

        return targetHeightAddPos;
    }

    /// <summary>
    /// Shared end of the normal and boss landing tweens. The follow state is set before OnBornEnd
    /// fires, so the callback runs with the soldier control already switched on unless Disable is
    /// set.
    /// </summary>
    public void BornEnd()
    {
        if(mHaveConversion)
        {
            sc.Reset();
        }
        else
        {
            sc.PlayerBornEnd();
        }

        SetState(CameraState.CS_fllow);
        if(OnBornEnd != null)
        {
            OnBornEnd();
        }
    }

    public void BornEnd_Guide()
    {
        GuideJoystickCtrl.Instance.OnlyShowLeftJoystick();
        SetState(CameraState.CS_fllow);
        if (OnBornEnd != null)
        {
            // SetGround is reached only when OnBornEnd has a listener.
            sc.LeftControl.SetGround(true);
            OnBornEnd();
        }
    }

    public void EliteWarning()
    {
        // The CS_eliteborn slerp holds the current view until EliteBorn sets the real target.
        mEliteBornOri = transform.rotation;

        // The Elite flag is cleared again only by EliteBornLandEnd on non-boss levels.
        Controls = Controls.Set(ControlState.Elite);

        SetState(CameraState.CS_eliteborn);

        sc.Refresh();
    }

    /// <summary>
    /// Flies to a point in front of and above the elite. Example: elite at (0,0,10) facing (0,0,-1)
    /// with EliteBornOffset (0,3,5) gives (0,3,5). Resetting time restarts the CS_eliteborn slerp,
    /// so the state must already be CS_eliteborn from EliteWarning.
    /// </summary>
    public void EliteBorn(Transform tr)
    {
        time = 0;
        Vector3[] tPoints = new Vector3[1];
        tPoints[0] = tr.position + (tr.forward.normalized * EliteBornOffset.z) + (tr.up.normalized * EliteBornOffset.y);
        self.DOPath(tPoints, EliteBornTime, PathType.CatmullRom, PathMode.Full3D, 10, null).SetOptions(false)
            .SetEase(Ease.Linear);

        // Direction from the camera's destination to the elite, so the final rotation faces the
        // elite from the path's end.
        Vector3 pos = tr.position - tPoints[0];
        mEliteBornOri = Quaternion.LookRotation(pos);
        mCurOri = self.rotation;
    }

    /// <summary>
    /// On boss levels this skips the flight and only fires OnEliteBornEnd; the state and the Elite
    /// flag stay as they were.
    /// </summary>
    public void EliteBornLand()
    {
        time = 0;
        if(mBossLevel == true)
        {
            EliteBornLandEnd();
            return;
        }

        SetState(CameraState.CS_eliteland);
        Vector3[] tPoints = new Vector3[1];
        // Snapped to the target's forward with y dropped rather than slerped, e.g. (0.6,0.2,0.8)
        // gives (0.6,0,0.8), so follow resumes with the look point already where it settles.
        lookAddPos = Vector3.forward * FllowTarget.forward.z + Vector3.right * FllowTarget.forward.x;
        lastLookPos = FllowTarget.position + lookAddPos;
        tPoints[0] = lastLookPos + offset;

        float distance = (self.position - tPoints[0]).magnitude;

        // Duration scales with distance: EliteBornTime 1 and 10 units to travel give 0.5 s; a
        // camera already at the spot gets a zero-length tween.
        self.DOPath(tPoints, EliteBornTime * distance / 20.0f, PathType.CatmullRom, PathMode.Full3D, 10, null).SetOptions(false)
            .SetEase(Ease.Linear).OnComplete(EliteBornLandEnd);

        Vector3 pos = lastLookPos - tPoints[0];
        mEliteBornOri = Quaternion.LookRotation(pos);
        mCurOri = self.rotation;
    }

    void EliteBornLandEnd()
    {
        // The boss path reaches here without having changed state or flags, so only the callback
        // applies there.
        if(mBossLevel == false)
        {
            Controls = Controls.Clear(ControlState.Elite);
            SetState(CameraState.CS_fllow);
            sc.Refresh();
        }
           

        if(OnEliteBornEnd != null)
        {
            OnEliteBornEnd();
        }
    }

    public void GameOver()
    {
        Controls = Controls.Set(ControlState.Exit);
        // CS_over animates only on boss levels; elsewhere the camera stays where it is.
        SetState(CameraState.CS_over);
        sc.Refresh();
    }

    public void PlayerTimeEnd()
    {
        Controls = Controls.Set(ControlState.Time);
        // CS_pause has no LateUpdate branch, so the camera holds still until PlayerTimeFull
        // returns to follow.
        SetState(CameraState.CS_pause);
        sc.Refresh();
    }

    public void PlayerTimeFull()
    {
        Controls = Controls.Clear(ControlState.Time);
        SetState(CameraState.CS_fllow);
        sc.Refresh();
    }

    public void PlayerTimeOver()
    {
        // No Controls flag is set here. SetLookAt keeps the tween aiming at the player, because
        // LateUpdate does nothing in CS_timerover.
        SetState(CameraState.CS_timerover);
        Vector3[] tPoints = new Vector3[DeadPoints.Length];
        DeadPoints.CopyTo(tPoints, 0);
        for (int i = 0; i < DeadPoints.Length; i++)
        {
            tPoints[i] = tPoints[i] + player.position;
        }

        self.DOPath(tPoints, DeadTime, PathType.CatmullRom, PathMode.Full3D, 10, null).SetOptions(false).SetLookAt(player)
            .SetEase(Ease.Linear).OnComplete(PlayerTimeOverBack);
    }

    public void PlayerTimeOverBack()
    {
        SetState(CameraState.CS_exit);
        if(OnTimeOverEnd != null)
        {
            OnTimeOverEnd();
        }
    }

    public void PlayerDead()
    {
        Controls = Controls.Set(ControlState.Dead);
        // The Dead flag is always set, but during the elite states the state and shake are left
        // alone so the elite tween plays out; EliteBornLandEnd still moves to CS_fllow afterwards.
        if (mCameraState != CameraState.CS_eliteborn && mCameraState != CameraState.CS_eliteland)
        {
            SetState(CameraState.CS_dead);
            sc.Refresh();
            DoShake();
        }
    }

    public void PlayerRelive()
    {
        Controls = Controls.Clear(ControlState.Dead);
        SetState(CameraState.CS_fllow);
        sc.Refresh();
    }

    public void GamePause()
    {        
        Controls = Controls.Set(ControlState.Pause);
        SetState(CameraState.CS_pause);
        sc.Refresh();
    }

    public void GameResume()
    {
        Controls = Controls.Clear(ControlState.Pause);
        // Always returns to CS_fllow, whatever state was active before GamePause.
        SetState(CameraState.CS_fllow);
        sc.Refresh();
    }

    public void DoShake()
    {
        Shake.DORestart(false);
    }

    /// <summary>
    /// Orbits the camera beside the target while the player turns toward it. Example: player at
    /// origin, FllowTarget (0,1,0), camera (0,5,-6): d1 is (0,0,-6), l1 is (0,1,-2), the cross
    /// product is (6,0,0), and l2 is (2,1,-2).
    /// </summary>
    public void PlayerSuccess()
    {
        SetState(CameraState.CS_success);

        Vector3[] tPoints = new Vector3[2];
        Vector3 c = transform.position;
        Vector3 p = FllowTarget.position;

        //add cam
        Vector3 c2 = c;
        c2.y = p.y;
        Vector3 d1 = c2 - p;
        Vector3 l1 = p + d1.normalized * 2;

        Vector3 d2 = p - player.position;
        // Perpendicular to both d1 and d2; if FllowTarget sits at the player's position, d2 is
        // zero, v2 normalizes to zero and l2 equals l1.
        Vector3 v2 = Vector3.Cross(d1, d2);
        Vector3 l2 = l1 + v2.normalized * 2;

        tPoints[0] = c;
        tPoints[1] = l2;

        // The player yaws toward the camera's end point while the camera travels there, so both
        // finish together after SuccessTime.
        player.DOLookAt(l2, SuccessTime, AxisConstraint.Y).SetEase(Ease.Linear);

        self.DOPath(tPoints, SuccessTime, PathType.CatmullRom, PathMode.Full3D, 10, null).SetOptions(false)
            .SetEase(Ease.Linear).OnComplete(SuccessEnd);
    }

    public void SuccessEnd()
    {
        SetState(CameraState.CS_exit);
    }

    /// <summary>
    /// Look point carried between frames; each LateUpdate branch smooths from it, and EliteBornLand
    /// seeds it before follow resumes.
    /// </summary>
    Vector3 lastLookPos;
    /// <summary>
    /// Interpolation factor for the boss CS_born branch and the elite states. It grows by deltaTime
    /// divided by the duration, so with BornTime 1 and 0.02 s frames it reaches 1 after 50 frames;
    /// from then on Lerp or Slerp lands exactly on its target.
    /// </summary>
    float time;

    /// <summary>
    /// Runs after Update, so FllowTarget and TargetBoss have already moved this frame.
    /// </summary>
    void LateUpdate()
    {
        if (mCameraState == CameraState.CS_ini)
        {
            lastLookPos = FllowTarget.position;
            self.LookAt(FllowTarget);
        }
        else if (mCameraState == CameraState.CS_born)
        {
            if(mBossLevel)
            {
                Vector3 centerPos = GetCenterPos();
                time += 1.0f / BornTime * Time.deltaTime;
                lastLookPos = Vector3.Lerp(lastLookPos, centerPos,time);

               self.LookAt(lastLookPos);
            }
            else
            {
                lastLookPos = FllowTarget.position;

                self.LookAt(FllowTarget);
            }
        }
        else if (mCameraState == CameraState.CS_fllow)
        {
            if(mBossLevel)
            {
                //这里计算出镜头focus的点
                Vector3 centerPos = GetCenterPos();
                // Eases the look point toward the center at CenterMoveSmoothing per second instead
                // of snapping to it.
                lastLookPos = Vector3.Slerp(lastLookPos, centerPos,CenterMoveSmoothing * Time.deltaTime); 
                Vector3 targetPos = lastLookPos + BossOffset;

                //这里根据 lookPoint 与 player 之间距离计算最终摄像机 y 轴偏移
                self.position = targetPos + GetDisHeight(targetPos,lastLookPos);

                self.LookAt(lastLookPos);
            }
            else
            {
                // lookAddPos eases toward the target's forward with y dropped, so the look point,
                // and the camera with it, leads by up to about one unit where the target faces;
                // for forward (0,0,1) it tends to (0,0,1).
                lookAddPos = Vector3.Slerp(lookAddPos, Vector3.forward * FllowTarget.forward.z + Vector3.right * FllowTarget.forward.x, lookOriSmoothing * Time.deltaTime);
                lastLookPos = FllowTarget.position + lookAddPos;

                self.position = lastLookPos + offset;
                self.LookAt(lastLookPos);
            }
        }
        else if (mCameraState == CameraState.CS_over)
        {
            if (mBossLevel)
            {
                Vector3 centerPos = GetCenterPos();
                lastLookPos = Vector3.Lerp(lastLookPos, centerPos, CenterMoveSmoothing * Time.deltaTime);

                Vector3 tVector3 = lastLookPos + offset;
                tVector3 += GetDisHeight(tVector3, lastLookPos);
                // Position is also eased here rather than set, unlike the follow branch.
                self.position = Vector3.Lerp(self.position, tVector3, CenterMoveSmoothing * Time.deltaTime);//这里用Lerp

                self.LookAt(lastLookPos);
            }
        }
        else if (mCameraState == CameraState.CS_success)
        {
            self.LookAt(SuccessLook);
        }
        else if (mCameraState == CameraState.CS_eliteborn)
        {
            time += 1.0f / EliteBornTime * Time.deltaTime;
            // Slerp from the current rotation with a growing factor: early frames turn a little,
            // and once time reaches 1 the rotation equals mEliteBornOri.
            self.rotation = Quaternion.Slerp(self.rotation,mEliteBornOri,time);
        }
        else if(mCameraState == CameraState.CS_eliteland)
        {
            time += 1.0f / EliteBornTime * Time.deltaTime;
            self.rotation = Quaternion.Slerp(self.rotation, mEliteBornOri, time);
        }
    }

}
