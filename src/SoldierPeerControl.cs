/*
 * Takes the same Move, Rotate, fire and lock calls as SoldierControl but has no joystick layout
 * logic. Move stores a direction and drives the animators. While Active, Update moves the
 * CharacterController, turns toward a locked Target, keeps the unit inside a circle around
 * limitAreaCenterTrans and pulls it down when it has no horizontal motion.
 */
using UnityEngine;
using UnityEngine.Events;

//宠物上的跟随
public class SoldierPeerControl : MonoBehaviour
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
    public Transform limitAreaCenterTrans;
    private bool Active;
    private float radiusValue;

    private CharacterController cc;

    public float MoveSpeed = 1;
    public float RotateSpeed = 1;
    //不移动时的下落速度
    private float FalldownSpeed = -10;
    public float limitAreaRadius = 2;
    //是否锁定敌人
    public bool mLocking = false;
    public float AutoRotateSpeed = 1;
    public Transform Target;
    public RectTransform Sight;
    /// <summary>
    /// Set by MoveStart even while inactive, so SetActive(true) replays the start.
    /// </summary>
    private bool mMoving = false;

    private Vector3 moveV3 = Vector3.zero;

    // Use this for initialization
    void Start()
    {
        cc = GetComponent<CharacterController>();
        // Makes an initial 0.1 step along world z when the component starts.
        cc.Move(new Vector3(0, 0, 0.1f));
    }

    public void SetActive(bool val)
    {
        Active = val;
        // Replays MoveStart whenever a move was pending, with no held-stick condition.
        if (Active && mMoving)
        {
            MoveStart();
        }
    }

    /// <summary>
    /// Leaves the UI untouched and raises no OnMoveEnd.
    /// </summary>
    public void Reset()
    {
        mMoving = false;
        moveV3 = Vector3.zero;
        SetActive(false);
        Target = null;
    }

    public bool GetActive()
    {
        return Active;
    }


    // Update is called once per frame
    void Update()
    {
        if (!Active)
            return;

        //锁定自动朝向
        if (mLocking && Target != null)
        {
            // Using the unit's own height keeps the look direction flat, so only yaw changes.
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


        if (limitAreaCenterTrans)
        {
            Vector3 p1 = this.transform.position + movePos;
            Vector3 p2 = limitAreaCenterTrans.position;

            Vector3 p3 = p2 - p1;
            // rd3 includes any height difference between the unit and the center, while only the
            // correction is flattened.
            float rd3 = p3.magnitude;
            if (rd3 >= limitAreaRadius)
            {
                Vector3 np3 = p3.normalized;
                np3.y = 0;
                // For a horizontal offset of 2.5 and radius 2, this adds a 0.5 push toward the
                // center.
                movePos = movePos + np3 * (rd3 - limitAreaRadius);
            }
        }

        if (movePos != Vector3.zero)
        {
            cc.Move(movePos);
        }
        else
        {
            // Without horizontal motion the unit sinks at 10 units per second, which is 0.2 in a
            // 0.02 s frame. A moving frame has no downward part.
            cc.Move(new Vector3(0, Time.deltaTime * FalldownSpeed, 0));
        }
    }

    public void Move(Vector2 move)
    {
        if (!Active)
            return;

        moveV3.x = move.x;
        moveV3.z = move.y;

        //动画控制
        Vector3 moveTemp = transform.InverseTransformDirection(moveV3);

        // The animators get the direction in the unit's own frame.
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
        mMoving = true;

        if (!Active)
            return;

        if (OnMoveStart != null)
            OnMoveStart();
    }

    public void MoveEnd()
    {
        // A second call does nothing, so OnMoveEnd fires once per started move.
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
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direct),
                    RotateSpeed * Time.deltaTime);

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

                // Maps the stick to ±640 by ±360 and pulls each nonzero axis 50 toward the center,
                // so move (1, 0) gives (590, 0).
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
        // Only stores the flag, and no joystick radius is changed here.
        mLocking = val;
    }
    //设置锁定目标
    public void LockMonster(Transform tr)
    {
        Target = tr;
    }
}
