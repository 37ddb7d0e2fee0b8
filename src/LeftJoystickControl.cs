/*
 * Gives other code one place to switch the joystick on and off, hide it by alpha and toggle an
 * optional Ground object. It also hooks actions onto the joystick's start and end events.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class LeftJoystickControl : MonoBehaviour
{
    public GameObject Ground;

    private ETCJoystick mJoystick;
    private CanvasGroup mCanvasGroup;

	/// <summary>
	/// Both components are fetched here, so every other method needs Start to have run, with
	/// ETCJoystick and CanvasGroup on the same object.
	/// </summary>
	void Start ()
    {
        mJoystick = GetComponent<ETCJoystick>();
        mCanvasGroup = GetComponent<CanvasGroup>();
	}

    public void SetActive(bool b)
    {
        mJoystick.activated = b;
    }

    public bool GetActive()
    {
        return mJoystick.activated ;
    }

    public void SetVisible(bool b)
    {
        // Only alpha changes; the activated flag is left to SetActive.
        if(b)
        {
            mCanvasGroup.alpha = 1;
        }
        else
        {
            mCanvasGroup.alpha = 0;
        }
    }

    public void SetGround(bool b)
    {
        if(Ground != null)
        {
            Ground.SetActive(b);
        }
    }

    /// <summary>
    /// Returns false when no Ground is assigned; otherwise it reads activeSelf, not whether a
    /// parent hides it.
    /// </summary>
    public bool GetGround()
    {
        if(Ground != null)
        {
            return Ground.activeSelf;
        }
        return false;
    }

    /// <summary>
    /// One action is attached to, or removed from, both move-start and touch-start, so a single
    /// touch can invoke it twice; removal needs the same delegate instance that was added.
    /// </summary>
    public void Blind_TouchStart_Event(UnityAction action, bool isBlind)
    {
        if (isBlind)//(isBlind == true)为解除引导
        {
            mJoystick.onMoveStart.AddListener(action);
            mJoystick.onTouchStart.AddListener(action);
        }
        else
        {
            mJoystick.onMoveStart.RemoveListener(action);
            mJoystick.onTouchStart.RemoveListener(action);
        }
    }

    public void Blind_TouchEnd_Event(UnityAction action, bool isBlind)
    {
        if (isBlind)//(isBlind == true)为解除引导
        {
            mJoystick.onMoveEnd.AddListener(action);
            mJoystick.onTouchUp.AddListener(action);
        }
        else
        {
            mJoystick.onMoveEnd.RemoveListener(action);
            mJoystick.onTouchUp.RemoveListener(action);
        }
    }

    /// <summary>
    /// Reads the CanvasGroup alpha that SetVisible changes.
    /// </summary>
    public bool GetVisible()
    {
        bool b = false;
        // Any alpha above zero counts as visible, e.g. 0.3 returns true.
        if(mCanvasGroup.alpha > 0)
        {
            b = true;
        }
        else
        {
            b = false;
        }
        return b;
    }
}
