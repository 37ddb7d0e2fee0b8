/*
 * Moves its object each frame by a speed value along a unit direction. LateUpdate first applies
 * acceleration until a min or max is reached. It then turns the direction toward an optional
 * closing direction at a set angular speed. Last, it moves through a CharacterController if there
 * is one, or else shifts the transform. mGlobalSpeed scales all three steps, and PauseMove freezes
 * them.
 */
using UnityEngine;


public class MoveControl : MonoBehaviour
{

    public Vector3 mSpeedDir = Vector3.zero;

    public float mSpeedValue = 0;

    public bool mLockY = false;

    public Vector3 mClosingDir = Vector3.zero;

    public float mClosingSpeed = 0;

    public float mAcceleration = 0;

    public float mSpeedMin = 0;

    public float mSpeedMax = 0;

    public float mGlobalSpeed = 1;

    public bool mPauseMove = false;

    public CharacterController charactor;

    void Start()
    {
        charactor = GetComponent<CharacterController>();
    }

    void LateUpdate()
    {
        // While paused there is no acceleration, turning or movement; the stored values resume
        // unchanged.
        if (mPauseMove == true)
            return;

        float dt = Time.deltaTime;
        CalcAcceleration(dt);
        CalcSDir(dt);
        Move(dt);
    }

    /*
     *  speedValue  m/s
     */
    public void SetSpeedValue(float speedValue)
    {
        mSpeedValue = speedValue;
    }

    public float GetSpeedValue()
    {
        return mSpeedValue;
    }

    /// <summary>
    /// With mLockY the y part is dropped before normalizing, e.g. (3,4,0) becomes (1,0,0); a purely
    /// vertical direction becomes zero, which Move treats as standing still.
    /// </summary>
    public void SetSpeedDir(Vector3 speedDir)
    {
        if (mLockY == true)
        {
            speedDir.y = 0;
        }

        speedDir = speedDir.normalized;
        mSpeedDir = speedDir;
    }

    public Vector3 GetSpeedDir()
    {
        return mSpeedDir;
    }

    public void SetSpeed(float speedValue, Vector3 speedDir)
    {
        SetSpeedDir(speedDir);
        SetSpeedValue(speedValue);
    }

    public Vector3 GetSpeed()
    {
        return mSpeedDir * mSpeedValue;
    }

    /*
     *  speedAcceleration m/s^2
     */
    bool CalcAcceleration(float dt)
    {
        // Example: speed 2, acceleration 4, dt 0.5 and global 1 give 4; with mSpeedMax 3 it is
        // clamped to 3 and mAcceleration is zeroed, so later frames hold that speed. Negative
        // acceleration stops the same way at mSpeedMin.
        float  tmpSpeedValue = mSpeedValue;
        float tmpAcceleration = mAcceleration;

        if (tmpAcceleration == 0)
            return false;

        tmpSpeedValue += tmpAcceleration * dt * mGlobalSpeed;

        if (tmpAcceleration > 0)
        {
            if (tmpSpeedValue >= mSpeedMax)
            {
                tmpSpeedValue = mSpeedMax;
                mAcceleration = 0;
            }
        }
        else if (tmpAcceleration < 0)
        {
            if (tmpSpeedValue <= mSpeedMin)
            {
                tmpSpeedValue = mSpeedMin;
                mAcceleration = 0;
            }
        }

        mSpeedValue = tmpSpeedValue;

        return true;
    }

    /*
     *  degreeSpeed  度/s
     */
    bool CalcSDir(float dt)
    {
        // Example: mClosingSpeed 90 and dt 0.5 turn up to 45 degrees this frame; once the rotated
        // direction equals the target exactly, mClosingDir is cleared.
        if (mSpeedDir == Vector3.zero || mClosingDir == Vector3.zero)
            return false;

        Vector3 movetowardsDir = Vector3.RotateTowards(mSpeedDir, mClosingDir, mClosingSpeed * Mathf.Deg2Rad * mGlobalSpeed * dt, 0);

        if (movetowardsDir == mClosingDir)
        {
            mClosingDir = Vector3.zero;
        }

        // Going through SetSpeedDir applies the y lock and normalization again.
        SetSpeedDir(movetowardsDir);
        return true;
    }

    public void SetGlobalSpeed(float speed)
    {
        mGlobalSpeed = speed;
    }

    private float GetGlobalSpeed()
    {
        return mGlobalSpeed;
    }

   
    public void Move(float dt)
    {
        Vector3 velocity = mSpeedDir * mSpeedValue;

        if (velocity == Vector3.zero)
        {
            return;
        }

        // SimpleMove takes a per-second velocity, ignores its y and applies gravity itself, so dt
        // is not multiplied here; without a CharacterController the transform moves by velocity ×
        // dt with no gravity.
        if (charactor != null)
        {
            charactor.SimpleMove((velocity * mGlobalSpeed));
        }
        else
        {
            transform.position += velocity * mGlobalSpeed * dt;
        }
    }

    public bool IsMoveing()
    {
        if (mPauseMove == true)
            return false;

        // Negative speed still counts as moving; only pause, a zero direction or exactly zero
        // speed return false.
        if (mSpeedDir == Vector3.zero || mSpeedValue == 0)
            return false;

        return true;
    }

    public void LockYMove()
    {
        mLockY = true;
    }

    public void UnlockYMove()
    {
        mLockY = false;
    }
    
    public void SetAcceleration(float acc, float speedMin, float speedMax)
    {
        mAcceleration = acc;
        mSpeedMin = speedMin;
        mSpeedMax = speedMax;
    }

    public float GetAcceleration()
    {
        return mAcceleration;
    }

    public void SetClosingDir(Vector3 closingDir)
    {
        mClosingDir = closingDir.normalized;
    }

    public Vector3 GetCloseingDir()
    {
        return mClosingDir;
    }

    public void SetClosingSpeed(float angleSpeed)
    {
        mClosingSpeed = angleSpeed;
    }

    public void ClearClosingInfo()
    {
        mClosingDir = Vector3.zero;
        mClosingSpeed = 0;
    }

    public void PauseMove()
    {
        mPauseMove = true;
    }

    public void ResumeMove()
    {
        mPauseMove = false;
    }

    /// <summary>
    /// The direction is kept, so a later SetSpeedValue resumes along the same heading.
    /// </summary>
    public void StopMove()
    {
        SetSpeedValue(0);
        SetAcceleration(0,0,0);
        ClearClosingInfo();
    }

    public void SyncSpeedDirToForward()
    {
        SetSpeedDir(transform.forward);
        // Drops any turn in progress so CalcSDir does not rotate the new heading away.
        mClosingDir = Vector3.zero;
    }
}
