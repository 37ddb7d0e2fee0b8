/*
 * A singleton component that a tutorial flow calls to switch which joysticks are shown and usable
 * during a guided fight. Awake publishes the instance, and Start finds the camera controller and
 * the player soldier. Init or OnlyShowLeftJoystick finds the guide window and its button mask,
 * which three later methods need. Most mode methods end movement or firing, set a control state on
 * the camera, force follow mode and refresh the soldier.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GuideJoystickCtrl : MonoBehaviour
{
    public CamControl m_camctrl;
    public SoldierControl sc;
    public Transform m_tGuidePanel;
    public Image m_imgMask;
    /// <summary>
    /// Awake sets this, so a later instance replaces an earlier one.
    /// </summary>
    public static GuideJoystickCtrl Instance = null;

    private void Awake()
    {
        Instance = this;
    }

    void Start ()
    {
        // These look up objects by scene name; if either object is missing, the GetComponent call
        // throws.
        m_camctrl = GameObject.Find("MainCamera").GetComponent<CamControl>();
        sc = GameObject.Find("Player").GetComponent<SoldierControl>();
    }

    public void Init()
    {
        // The null check keeps references set in the inspector and makes repeat calls do nothing.
        if (m_tGuidePanel == null)
        {
            m_tGuidePanel = GameObject.Find("FightGuideWindow").transform;
            m_imgMask = m_tGuidePanel.Find("ButtonMask").GetComponent<Image>();
        }
    }

    public void HideBothJoystick()  //两边都隐藏
    {
        sc.MoveEnd();
        m_camctrl.Controls = ControlState.GuideHideJoy;
        m_camctrl.SetState(CamControl.CameraState.CS_fllow);
        sc.Refresh();
    }

    public void OnlyShowLeftJoystick()  //只显示左边摇杆
    {
        if (m_tGuidePanel == null)
        {
            m_tGuidePanel = GameObject.Find("FightGuideWindow").transform;
            m_imgMask = m_tGuidePanel.Find("ButtonMask").GetComponent<Image>();
        }

        m_camctrl.Controls = ControlState.LeftJoy;
        sc.LeftControl.SetActive(true);
        sc.LeftControl.SetVisible(true);
        sc.LeftControl.SetGround(true);
        sc.RightControl.SetActive(false);
        sc.RightControl.SetVisible(false);
        sc.RightControl.SetGround(false);
    }

    public void LeftOnlyShow_RightShowAndEnable()
    {
        sc.MoveEnd();
        // With raycastTarget off, touches pass through the mask; ShowBothJoystick turns it back
        // on.
        m_imgMask.raycastTarget = false;
        m_camctrl.Controls = ControlState.RightJoy;
        m_camctrl.SetState(CamControl.CameraState.CS_fllow);
        sc.Refresh();
    }


    public void ShowBothJoystick()  //都显示
    {
        // The drag flag is read before the activation calls below can change the sticks.
        bool onDrag = sc.LeftControl.GetComponent<ETCJoystick>().isOnDrag;         //判断一下现在有没有在拖动
        sc.LeftControl.SetActive(true);
        sc.RightControl.SetActive(true);

        m_imgMask.raycastTarget = true;
        sc.MoveSpeed = 5;

        if(onDrag)  //是否有在拖动
        {
            // If the stick is already held, movement is started at once instead of waiting for a
            // new drag.
            sc.OnMoveStart.Invoke();
            m_camctrl.Controls = ControlState.Normal;
            m_camctrl.SetState(CamControl.CameraState.CS_fllow);
            sc.Refresh();

            StartCoroutine(LeftJoystickFix());      //开始监测摇杆的拖动，当摇杆释放后就调用StopMove(),结束协程
        }
        else
        {
            // The left ground is only switched back on when no drag is in progress.
            sc.LeftControl.SetGround(true);
            m_camctrl.Controls = ControlState.Normal;
            m_camctrl.SetState(CamControl.CameraState.CS_fllow);
            sc.Refresh();
        }
    }

    /// <summary>
    /// Each pass reads the drag flag and then waits for the end of the frame. Once a read is false,
    /// it calls StopMove and exits. For example, held for two passes and then released, StopMove
    /// runs once on the third pass.
    /// </summary>
    IEnumerator LeftJoystickFix()
    {
        bool isDrag = false;
        do
        {
            isDrag = sc.LeftControl.GetComponent<ETCJoystick>().isOnDrag;
            yield return new WaitForEndOfFrame();

            if (!isDrag)
            {
                sc.StopMove();
            }

        } while (isDrag);
    }


    public void ShowBothJoystick_Disable()  //左边可以拖动，右边不能拖动
    {
        sc.MoveEnd();
        // This mode also ends firing, which the right-stick mode leaves alone.
        sc.FireEnd();
        m_imgMask.raycastTarget = false;
        m_camctrl.Controls = ControlState.BothShow_Disable;
        m_camctrl.SetState(CamControl.CameraState.CS_fllow);
        sc.Refresh();
    }

    public void GuideGameResume()  //教学开始恢复游戏
    {
        sc.PlayerBornEnd();
        m_camctrl.Controls = ControlState.Normal;
        m_camctrl.SetState(CamControl.CameraState.CS_fllow);
        sc.Refresh();
    }

    public void ShowBothJoystick_Introduce()    //两边摇杆都显示，但是封锁了镜头的移动
    {
        sc.MoveEnd();
        sc.FireEnd();
        m_camctrl.Controls = ControlState.BothShow_Introduce;
        m_camctrl.SetState(CamControl.CameraState.CS_fllow);
        sc.Refresh();
    }
}
