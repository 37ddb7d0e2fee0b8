/*
 * Wraps a joystick component and its canvas group so other code can enable input, show or hide the
 * joystick, toggle a ground object and attach touch-start listeners. The components are fetched in
 * Start, so SetActive, SetVisible and BlindTouchEvent need Start to have run.
 */
using UnityEngine;
using UnityEngine.Events;

public class RightJoystickControl : MonoBehaviour
{
    private ETCJoystick mJoystick;
    private CanvasGroup mCanvasGroup;
    public GameObject Ground;

    // Use this for initialization
    void Start()
    {

        mJoystick = GetComponent<ETCJoystick>();
        mCanvasGroup = GetComponent<CanvasGroup>();
    }



    public void SetActive(bool b)
    {
        mJoystick.activated = b;
    }

    public void SetVisible(bool b)
    {
        // Only alpha changes here, so the joystick still takes input unless SetActive(false) is
        // also called.
        if (b)
            mCanvasGroup.alpha = 1;
        else
            mCanvasGroup.alpha = 0;
    }

    public void SetGround(bool b)
    {
        if (Ground != null)
        {
            Ground.SetActive(b);
        }
    }


    /// <summary>
    /// 盲点注册/解除事件,处理遥感虚拟按键按下功能
    /// </summary>
    /// <param name="action">请求方法</param>
    /// <param name="isBlind">注册：true|解除：false</param>
    public void BlindTouchEvent(UnityAction action, bool isBlind)
    {
        // Removal only works with the same delegate instance that was added.
        if (isBlind) { mJoystick.onTouchStart.AddListener(action); }
        else { mJoystick.onTouchStart.RemoveListener(action); }
    }

}
