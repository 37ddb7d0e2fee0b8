/*
 * Drives the player soldier from the two on-screen joysticks. Move stores a horizontal direction
 * and passes it, in local space, to the animators. While Active, Update moves the
 * CharacterController along that direction each frame, turns toward a locked Target and keeps the
 * soldier inside a circle around limitAreaCenterTrans. Refresh reads camControl's control flags
 * and decides which joystick is active and visible and which ground object is shown. Fire, move
 * and death events go out through the UnityAction fields for other components to act on.
 */
using UnityEngine;
using UnityEngine.Events;

public class SoldierControl : MonoBehaviour
{
    public Animator BodyAnimator;
    public Animator Weapon1Animator;
    public Animator Weapon2Animator;
    //开火
    public UnityAction OnFireStart;
    //开火结束
    public UnityAction OnFireEnd;
    //移动
    public UnityAction OnMoveStart;
    public UnityAction OnMoveEnd;
    //倒地死亡动作
    public UnityAction OnDownDead;

    public Transform limitAreaCenterTrans;

    /// <summary>
    /// Gates Update, Move and Rotate, and decides whether MoveStart raises OnMoveStart.
    /// </summary>
    private bool Active;
    /// <summary>
    /// The right joystick's base radius, captured in Start so Locking can restore it.
    /// </summary>
    private float radiusValue;

    private CharacterController cc;

    public float MoveSpeed = 1;
    public float RotateSpeed = 1;
    public float limitAreaRadius = 2;
    //是否锁定敌人
    public bool mLocking = false;
    public float AutoRotateSpeed = 1;
    public Transform Target;
    public RectTransform Sight;

    /// <summary>
    /// True while the move stick is held, and Refresh hides the left ground during that time.
    /// </summary>
    private bool mMoveDown = false;
    /// <summary>
    /// Only x and z are written. Update normalizes this vector, so stick magnitude does not change
    /// speed.
    /// </summary>
    private Vector3 moveV3 = Vector3.zero;
    /// <summary>
    /// Set by MoveStart even while inactive, so SetActive(true) can replay the start.
    /// </summary>
    private bool mMoving = false;

    public ETCJoystick RightJoystick;
    public LeftJoystickControl LeftControl;
    public RightJoystickControl RightControl;
    public CamControl camControl;

    // Use this for initialization
    void Start()
    {
        radiusValue = RightJoystick.radiusBaseValue;
        cc = GetComponent<CharacterController>();
    }

    public void SetActive(bool val)
    {
        Active = val;
        // The start is replayed only if the stick is still held and movement had begun.
        if (Active && mMoveDown && mMoving)
        {
            MoveStart();
        }
    }

    /// <summary>
    /// Clears input state without raising OnMoveEnd, then disables and hides both joysticks and
    /// their grounds.
    /// </summary>
    public void Reset()
    {
        mMoveDown = false;
        mMoving = false;
        moveV3 = Vector3.zero;
        SetActive(false);
        Target = null;
        LeftControl.SetActive(false);
        LeftControl.SetVisible(false);
        LeftControl.SetGround(false);
        RightControl.SetActive(false);
        RightControl.SetVisible(false);
        RightControl.SetGround(false);
    }

    public bool GetActive()
    {
        return Active;
    }

    public void PlayerBornEnd()
    {
        LeftControl.SetActive(true);
        LeftControl.SetVisible(true);
        LeftControl.SetGround(true);
        RightControl.SetActive(true);
        RightControl.SetVisible(true);
        // The right ground stays hidden here, and only the left ground is shown.
        RightControl.SetGround(false);
    }

    /// <summary>
    /// The first control flag found set, checked in this fixed order, decides the joystick layout
    /// and ends the method. With no flag set, both joysticks are enabled. OnMoveEnd and OnFireEnd
    /// are invoked directly here, so they must be assigned.
    /// </summary>
    public void Refresh()
    {
        //离开游戏，摇杆功能禁用
        if (camControl.Controls.IsSet(ControlState.Exit))
        {
            LeftControl.SetActive(false);
            LeftControl.SetVisible(false);
            LeftControl.SetGround(false);
            RightControl.SetActive(false);
            RightControl.SetVisible(false);
            RightControl.SetGround(false);
            if (mMoving)
            {
                mMoving = false;
                OnMoveEnd();
            }
            OnFireEnd();
            return;
        }

        // 暂停
        if (camControl.Controls.IsSet(ControlState.Pause))
        {
            LeftControl.SetVisible(false);
            LeftControl.SetGround(false);
            RightControl.SetActive(false);
            RightControl.SetVisible(false);
            RightControl.SetGround(false);
            if (mMoving)
            {
                // Pause, Time, Elite and Dead raise OnMoveEnd but leave mMoving true. A later
                // SetActive(true) while the stick is held therefore replays MoveStart.
                OnMoveEnd();
            }
            OnFireEnd();
            return;
        }


        //灵力
        if (camControl.Controls.IsSet(ControlState.Time))
        {
            LeftControl.SetVisible(false);
            // The left ground shows only when the Dead flag is clear.
            LeftControl.SetGround(camControl.Controls.IsClear(ControlState.Dead));
            RightControl.SetActive(false);
            RightControl.SetVisible(false);
            RightControl.SetGround(true);
            if (mMoving)
            {
                OnMoveEnd();
            }
            OnFireEnd();
            return;
        }

        //击杀后世界动作
        if (camControl.Controls.IsSet(ControlState.Elite))
        {
            LeftControl.SetVisible(false);
            LeftControl.SetGround(false);
            RightControl.SetActive(false);
            RightControl.SetVisible(false);
            RightControl.SetGround(false);
            if (mMoving)
            {
                OnMoveEnd();
            }
            OnFireEnd();
            return;
        }


        //死亡，摇杆功能
        if (camControl.Controls.IsSet(ControlState.Dead))
        {
            LeftControl.SetVisible(false);
            LeftControl.SetGround(false);
            // In the Dead state the right joystick stays active and OnFireEnd is not raised.
            RightControl.SetActive(true);
            RightControl.SetVisible(true);
            RightControl.SetGround(false);
            if (mMoving)
            {
                OnMoveEnd();
            }
            return;
        }

        



        // Only the left joystick is touched, and the right one keeps its last state.
        if (camControl.Controls.IsSet(ControlState.LeftJoy))
        {
            LeftControl.SetVisible(true);
            LeftControl.SetGround(!mMoveDown);
            return;
        }

        if (camControl.Controls.IsSet(ControlState.RightJoy))
        {
            if (mMoving)
            {
                mMoving = false;
                OnMoveEnd();
            }
            LeftControl.SetGround(!mMoveDown);
            RightControl.SetActive(true);
            RightControl.SetVisible(true);
            RightControl.SetGround(false);
            OnFireEnd();
            return;
        }

        // The right joystick is shown but cannot be used.
        if (camControl.Controls.IsSet(ControlState.BothShow_Disable))
        {
            if (mMoving)
            {
                mMoving = false;
                OnMoveEnd();
            }
            LeftControl.SetGround(!mMoveDown);
            RightControl.SetVisible(true);
            RightControl.SetActive(false);
            RightControl.SetGround(false);
            OnFireEnd();
            return;
        }

        if (camControl.Controls.IsSet(ControlState.GuideHideJoy))
        {
            LeftControl.SetVisible(false);
            LeftControl.SetActive(false);
            LeftControl.SetGround(false);
            RightControl.SetActive(false);
            RightControl.SetVisible(false);
            RightControl.SetGround(false);
            if (mMoving)
            {
                mMoving = false;
                OnMoveEnd();
            }
            OnFireEnd();
            return;
        }

        if (camControl.Controls.IsSet(ControlState.BothShow_Introduce))
        {
            if (mMoving)
            {
                mMoving = false;
                OnMoveEnd();
            }
            LeftControl.SetGround(!mMoveDown);
            RightControl.SetActive(false);
            RightControl.SetVisible(false);
            // The right ground shows here while the right joystick itself is hidden and inactive.
            RightControl.SetGround(true);
            OnFireEnd();
            return;
        }

        //默认启用摇杆功能
        LeftControl.SetVisible(true);
        LeftControl.SetGround(!mMoveDown);
        RightControl.SetActive(true);
        RightControl.SetVisible(true);
        RightControl.SetGround(false);
    }




    // Update is called once per frame
    void Update()
    {
        // While inactive nothing moves, not even to face the locked target.
        if (!Active)
            return;

        //锁定自动朝向
        if (mLocking && Target != null)
        {
            // Using the soldier's own height keeps the look direction flat, so only yaw changes.
            Vector3 targetV3 = new Vector3(Target.position.x, transform.position.y, Target.position.z);
            Vector3 moveDis = targetV3 - transform.position;
            if (moveDis != Vector3.zero)
            {
                Quaternion targetQ = Quaternion.LookRotation(moveDis);
                transform.rotation = Quaternion.Slerp(transform.rotation, targetQ, AutoRotateSpeed * Time.deltaTime);
            }
        }

        //更新位置
        Vector3 movePos = moveV3.normalized * Time.deltaTime * MoveSpeed;

        // Example: with radius 2 and a predicted point 2.5 from the center horizontally, a 0.5
        // push toward the center leaves the soldier exactly 2 away. The check uses the predicted
        // point, so it also pulls back a soldier already outside the circle when there is no
        // input.
        if ( limitAreaCenterTrans)
        {
            Vector3 p1 = this.transform.position + movePos;
            Vector3 p2 = limitAreaCenterTrans.position;

            Vector3 p3 = p2 - p1;
            p3.y = 0;
            float rd3 = p3.magnitude;
            if (rd3 >= limitAreaRadius)
            {
                Vector3 np3 = p3.normalized;
                np3.y = 0;
                movePos = movePos + np3 * (rd3 - limitAreaRadius);
            }
        }

     
        // With MoveSpeed 1 and a 0.02 s frame, each move covers 0.02 units. No gravity is applied
        // while the soldier stands still.
        if (movePos != Vector3.zero)
        {
            cc.Move(movePos);
        }
    }

    public void Move(Vector2 move)
    {
        if (!Active)
            return;

        // Stored only while active. Update uses this direction until the next Move, MoveEnd or
        // StopMove.
        moveV3.x = move.x;
        moveV3.z = move.y;

        //动画控制
        Vector3 moveTemp = transform.InverseTransformDirection(moveV3);

        // The animator parameters get the direction in the soldier's own frame. Facing +x, a stick
        // push toward +z gives DirX -1 and DirY 0.
        BodyAnimator.SetFloat("DirX", moveTemp.x);
        BodyAnimator.SetFloat("DirY", moveTemp.z);
        // Weapon1Animator must be set, while the second weapon animator is optional.
        Weapon1Animator.SetFloat("DirX", moveTemp.x);
        Weapon1Animator.SetFloat("DirY", moveTemp.z);
        if (Weapon2Animator != null)
        {
            Weapon2Animator.SetFloat("DirX", moveTemp.x);
            Weapon2Animator.SetFloat("DirY", moveTemp.z);
        }
    }

    public void MoveStart()
    {
        // Recorded before the Active check so the start is kept through deactivation.
        mMoving = true;

        if (!Active)
            return;

        if (OnMoveStart != null)
            OnMoveStart();
    }

    public void MoveEnd()
    {
        // A second MoveEnd does nothing, so OnMoveEnd fires once per started move.
        if (mMoving)
        {
            mMoving = false;
            moveV3.x = 0;
            moveV3.z = 0;
            if (OnMoveEnd != null)
                OnMoveEnd();
        }
    }

    //强制性停止移动，点击漫游方提示确定的时候使用
    public void StopMove()
    {
        // Raises OnMoveEnd whether or not a move was running, and leaves mMoving as it was.
        moveV3 = Vector3.zero;
        if (OnMoveEnd != null) 
            OnMoveEnd();
    }

    public void MoveDown()
    {
        mMoveDown = true;
        // Refresh runs so the left ground follows the new press state.
        Refresh();
    }

    public void MoveUp()
    {
        mMoveDown = false;
        Refresh();
    }

    public void Rotate(Vector2 move)
    {
        if (Active)
        {

            Vector3 direction;
            direction = transform.position + new Vector3(move.x, 0, move.y);
            // The position cancels out, leaving (move.x, 0, move.y). A zero stick keeps the
            // current rotation.
            Vector3 direct = new Vector3(direction.x - transform.position.x, 0,
                direction.z - transform.position.z);
            if (direct != Vector3.zero)
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direct), RotateSpeed * Time.deltaTime);

            if (Sight != null)
            {
                //解决，手指在屏幕边缘的时候，射击点与手指的位置不太准确的情况
                float rad_x = 0;
                if (move.x > 0)
                {
                    rad_x = -50f;
                }
                else if (move.x < 0)
                {
                    rad_x = 50f;
                }

                float rad_y = 0;
                if (move.y > 0)
                {
                    rad_y = -50f;
                }
                else if (move.y < 0)
                {
                    rad_y = 50f;
                }

                // Maps stick input to ±640 by ±360 around the sight's parent and pulls each
                // nonzero axis 50 toward the center. For example, move (1, 0) gives (590, 0) and
                // move (-0.5, 0.5) gives (-270, 130).
                Vector3 pos = new Vector3(move.x * 640f + rad_x, move.y * 360f + rad_y, 0f);
                Sight.localPosition = pos;
            }
        }
    }


    public void FireStart()
    {
        // OnFireStart must be assigned before this is called.
        OnFireStart();
    }

    public void FireEnd()
    {
        OnFireEnd();
    }




    //监听是否开起自动锁定敌人
    public void Locking(bool val)
    {
        mLocking = val;

        if (mLocking)
        {
            // The base radius is 0 while locked, and the value saved in Start is put back when
            // locking ends.
            RightJoystick.radiusBaseValue = 0;
        }
        else
        {
            RightJoystick.radiusBaseValue = radiusValue;
        }
    }
    //设置锁定目标
    public void LockMonster(Transform tr)
    {
        Target = tr;
    }

    //玩家死亡，调用倒地动画
    public void DownDead()
    {
        // Does nothing when no handler is set.
        if (OnDownDead != null)
            OnDownDead();
    }
}
