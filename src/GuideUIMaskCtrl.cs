/*
 * Runs a tutorial overlay. It places a highlight over a target RectTransform, moves a pointing
 * finger toward it, types out a hint message, and waits for the player to finish the step.
 * Depending on m_nIsDarg and the target, the step finishes with a tap inside the target's bounds
 * (2), a blind left-joystick drag (1), a right-joystick tap (3), a full-screen AnyKey button, or a
 * timer. ShowMask records the target and its corner bounds and activates the overlay; HideMask and
 * Init reset every piece and deactivate it. SetTouchEnable gates input by switching both canvases'
 * raycasters, m_bAcceptTouch and the blocking EasyTouchMask together, so input stays off while the
 * finger, text and fill tweens run. The completion paths invoke MaskHideEvent before hiding.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using DG.Tweening;
using UnityEngine.Events;

/// <summary>
/// 引导UI组件
/// </summary>
[ExecuteInEditMode]
public class GuideUIMaskCtrl : MonoBehaviour, IPointerDownHandler
{
    /// <summary>
    /// Assigned in Awake, so it points at the last overlay to run Awake.
    /// </summary>
    public static GuideUIMaskCtrl Instance;
    //摇杆类型预设
    public int m_nIsDarg = 2;

    //主画布
    private GraphicRaycaster m_rgThisCanvans;
    //引导画布
    private GraphicRaycaster m_rgTouchCanvans;
    //遮罩4角坐标
    [HideInInspector]
    public Vector3[] worldConner = new Vector3[4];
    /// <summary>
    /// Screen-space copies of worldConner filled by ShowMask; entries 0 and 2 are turned into
    /// LeftDown and RightUp.
    /// </summary>
    [HideInInspector]
    public Vector3[] ScreenConner = new Vector3[4];
    //引导区域切片坐标偏移
    private Vector2 m_vec2MaskOff = Vector2.zero;
    [Space(30)]
    //累心遮罩
    public RectTransform m_rtMaskPoint;
    //强制盲摸图标
    public Image m_imgHlMaskIcon;
    //是否可以触控
    public bool m_bAcceptTouch = false;

    public int m_nCurGuideIndex;
    /// <summary>
    /// Set by ShowMask and set to null by HideMask; its corners define the tap bounds used in mode
    /// 2.
    /// </summary>
    public RectTransform m_rtMask;
    /// <summary>
    /// When its name is "AnyKey", ShowMask switches to the any-key path and skips the mode 3 setup.
    /// </summary>
    public RectTransform m_rtBtn;
    //左下对角
    public Vector2 LeftDown;
    //右上对角
    public Vector2 RightUp;
    /// <summary>
    /// Found by name in Awake and used for every world, screen and local conversion here.
    /// </summary>
    [HideInInspector]
    public Camera m_camUICam;
    /// <summary>
    /// Completion callback. Init removes its runtime listeners through ClearAllCallBack, so
    /// listeners must be added again for each step.
    /// </summary>
    [HideInInspector]
    public UnityEvent MaskHideEvent;

    //遮罩材质
    public Material m_matDEf;
    private GameObject m_goPointCanvas;
    /// <summary>
    /// Child of PointCanvas, shown exactly while SetTouchEnable has input turned off.
    /// </summary>
    private GameObject m_goEasyTouchMask;
    private Vector2 m_vec2RJScrn = Vector2.zero;
    /// <summary>
    /// Moved by AnyKeyReset between the touch canvas (active, top sibling) and this overlay's
    /// parent (inactive, first sibling).
    /// </summary>
    public Transform m_tAnyKey;

    [Header("拖拽指示箭头")]
    public GameObject m_goArrow;
    /// <summary>
    /// Anchored position applied by SetArrow after the arrow is moved to this overlay's parent.
    /// </summary>
    public Vector2 m_vec2ArrowPos;
    /// <summary>
    /// Cached and disabled by AddBlindDragEvent, then enabled again by MoveGuideOverHandler, which
    /// therefore expects the drag path to have run first.
    /// </summary>
    private Image m_imgSelf;
    /// <summary>
    /// The same delegate instances are kept so that MoveGuideOverHandler can pass them back with
    /// false to unregister them.
    /// </summary>
    public UnityAction OnStartDrag;
    public UnityAction OnEndDrag;

    [Header("右摇杆拖拽偏移量区间")]
    public float m_fMaxOffset2 = 50;
    /// <summary>
    /// Non-null while StartCilck is polling, which stops ShowMask from starting a second one; the
    /// coroutine sets it back to null once it registers.
    /// </summary>
    private Coroutine m_cRJCilck;
    [Header("右摇杆")]
    public RectTransform m_rtRightJoyStick;
    /// <summary>
    /// Created by StartCilck; OnRightJoyClcik passes this same instance with false to unregister
    /// it.
    /// </summary>
    public UnityAction OnClick;

    [Header("ShowFingerArg")]
    public bool EnableShowFingerArg = true;
    /// <summary>
    /// Decides whether the finger's Animator is enabled when its move tween completes.
    /// </summary>
    public bool m_bIsPlayFinAni = true;
    [Space(30)]
    //手指图标
    public RectTransform m_rtFingerPoint;
    /// <summary>
    /// Its z rotation is set from m_fFinRotOff when the finger is shown and reset to identity by
    /// HideMask.
    /// </summary>
    public RectTransform m_rtFingerPointRot;
    public RectTransform m_rtFinHighLight;
    [Header("右摇杆坐标")]
    public Vector2 m_vec2RightJoy = new Vector2(484, -204);
    [Header("手指移动动画完成时间")]
    public float m_fFMDuration = 1.0f;
    [Header("手指缩放动画曲线")]
    public AnimationCurve m_acFingerScale;
    [Header("手指移动动画曲线")]
    public AnimationCurve m_acFingerMove;
    private Tweener m_twFinScale;
    private Tweener m_twFinMove;
    //手指偏移量
    private Vector2 m_vec2FinOff = Vector2.zero;
    //手指旋转偏移量
    private float m_fFinRotOff = 0;
    //闪烁动画
    private Tweener m_tFa;
    /// <summary>
    /// ShowLinePoint sets the line's position, width and z rotation from a string; its height keeps
    /// the value from the layout.
    /// </summary>
    [Space(30)]
    //连线遮罩
    public RectTransform m_rtLine;

    /// <summary>
    /// Moved to this overlay's parent while a touchable message shows, and moved back under this
    /// overlay by HideMask.
    /// </summary>
    [Space(30)]
    //气泡框
    public GameObject m_goMessageBox;
    //提示文字
    public Text m_texShowBox;
    //显示文字的内容
    public string m_strMsg = string.Empty;
    /// <summary>
    /// Total DOText duration for the whole message, not a per-character time.
    /// </summary>
    [Header("显示文字效果的动画周期")]
    public float m_fDuration = 0.1f;

    /// <summary>
    /// With 1, TimeCounter keeps counting until m_fAutoDisTime, and a touchable message also
    /// schedules Init2 after 3 seconds. Any other value makes TimeCounter check for only one frame.
    /// </summary>
    [HideInInspector]
    public int m_nAutoDis = 0;
    /// <summary>
    /// Seconds added up by TimeCounter; only HideMask resets it, so the count carries over between
    /// messages within one step.
    /// </summary>
    [HideInInspector]
    public float m_fSaveTime = 0;
    [Header("在显示文字几秒后,遮罩自动消失")]
    public float m_fAutoDisTime = 5;

    //计时协程
    private Coroutine m_cTimeCounter;
    //文字切换
    private Tweener m_twText;

    /// <summary>
    /// When true, ShowMessage keeps touch on while the text types and moves the box out from under
    /// this overlay.
    /// </summary>
    public bool m_bCanTouch;

    [HideInInspector]
    public UnityEvent FillEffectOver;
    [Header("道具填充动画曲线")]
    public AnimationCurve m_acPFE;

    public LeftJoystickControl LeftControl;
    public RightJoystickControl RightControl;

    public SoldierControl sc;


    /// <summary>
    /// All references are looked up by object name, so UICamera, Canvas, EasyTouch, PointCanvas
    /// with an EasyTouchMask child, and Player must be active in the scene. GameObject.Find returns
    /// null otherwise and the next call throws. The overlay Image's material is saved so
    /// ShowMaskBg(1) can restore it.
    /// </summary>
    private void Awake()
    {
        Instance = this;

        m_camUICam = GameObject.Find("UICamera").GetComponent<Camera>();
        m_matDEf = GetComponent<Image>().material;

        m_rgThisCanvans = GameObject.Find("Canvas").GetComponent<GraphicRaycaster>();
        m_rgTouchCanvans = GameObject.Find("EasyTouch").GetComponent<GraphicRaycaster>();
        m_goPointCanvas = GameObject.Find("PointCanvas").gameObject;
        m_goEasyTouchMask = m_goPointCanvas.transform.Find("EasyTouchMask").gameObject;

        JoystickControlInit();
    }


    private void Start()
    {

    }

    /// <summary>
    /// Only MaskHideEvent is cleared; FillEffectOver keeps its listeners.
    /// </summary>
    public void ClearAllCallBack()
    {
        MaskHideEvent.RemoveAllListeners();
    }

    /// <summary>
    /// 设置遮罩大小
    /// </summary>
    /// <param name="targetSize"></param>
    public void SetMaskScale(RectTransform targetSize)
    {
        // Only the first child of m_rtMaskPoint takes the target's size; m_rtMaskPoint itself is
        // not resized.
        m_rtMaskPoint.GetChild(0).GetComponent<RectTransform>().sizeDelta = targetSize.sizeDelta;
    }

    /// <summary>
    /// 设置遮罩图标
    /// </summary>
    /// <param name="targetSprite"></param>
    public void SetMaskIcon(Sprite targetSprite)
    {
        m_imgHlMaskIcon.sprite = targetSprite;
    }

    /// <summary>
    /// 设置遮罩是否显示
    /// </summary>
    /// <param name="isShow"></param>
    public void ShowMaskBg(int isShow)
    {
        // Values other than 0 and 1 leave the Image unchanged; 0 makes it fully transparent and
        // removes its material.
        if(isShow == 1)
        {
            GetComponent<Image>().color = Color.white;
            GetComponent<Image>().material = m_matDEf;
        }
        else if(isShow == 0)
        {
            GetComponent<Image>().color = new Color(1, 1, 1, 0);
            GetComponent<Image>().material = null;
        }

    }

    /// <summary>
    /// 设置遮罩偏移量
    /// </summary>
    /// <param name="str"></param>
    public void SetMaskOffset(string str)
    {
        // Expects at least two comma-separated parts, "x,y". A part that does not parse stays 0,
        // so "12,abc" gives (12,0). The offset stays in place for later ShowMask calls until
        // HideMask sets it to zero.
        string[] arr = str.Split(',');
        float x = 0;
        float.TryParse(arr[0], out x);
        float y = 0;
        float.TryParse(arr[1], out y);
        m_vec2MaskOff = new Vector2(x, y);
    }

    /// <summary>
    /// 显示遮罩
    /// </summary>
    /// <param name="mask"></param>
    /// <param name="btn"></param>
    public void ShowMask(RectTransform mask, RectTransform btn)
    {
        if (mask == null)
        {
            Debug.LogError("mask == null");
            return;
        }
        if (btn == null)
        {
            Debug.LogError("btn == null");
            return;
        }

        m_rtMask = mask;
        m_rtBtn = btn;

        //设置遮罩材质
        Vector2 maskScreenPos = RectTransformUtility.WorldToScreenPoint(m_camUICam, mask.transform.position);
        Vector2 maskPos;
        // The target goes from world to screen to this overlay's local space, then the
        // SetMaskOffset shift is added. For example, a target at local (100,-50) with offset
        // "10,5" puts the mask point at (110,-45).
        RectTransformUtility.ScreenPointToLocalPointInRectangle(this.transform as RectTransform, maskScreenPos, m_camUICam, out maskPos);
        m_rtMaskPoint.anchoredPosition = maskPos + m_vec2MaskOff;

        //设置指引区域坐标
        Vector2 btnScreenPos = RectTransformUtility.WorldToScreenPoint(m_camUICam, btn.transform.position);
        Vector2 destPos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(this.transform as RectTransform, btnScreenPos, m_camUICam, out destPos);

        //设置遮罩对角坐标
        m_rtMask.GetWorldCorners(worldConner);
        // GetWorldCorners fills four corners, so this loop converts all four to screen space.
        for(int i = 0; i < worldConner.Length; i++)
        {
            ScreenConner[i] = RectTransformUtility.WorldToScreenPoint(m_camUICam, worldConner[i]);
        }

        // Corner 0 of GetWorldCorners is bottom-left and corner 2 is top-right, which gives the
        // two diagonal points used by the tap bounds test, in this overlay's space as the tap.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(this.transform as RectTransform, ScreenConner[0], m_camUICam, out LeftDown);
        RectTransformUtility.ScreenPointToLocalPointInRectangle(this.transform as RectTransform, ScreenConner[2], m_camUICam, out RightUp);
        // The overlay is activated only after the target and bounds are stored, so a press can't
        // test stale corners.
        gameObject.SetActive(true);

        // The any-key path returns here, so a mode 3 coroutine is never started for it.
        if (m_rtBtn.name == "AnyKey")
        {
            Debugger.LogError("任意键，             等待点击");
            AnyKeyWaitInput();
            return;
        }
        if(m_nIsDarg == 3)
        {
            // A coroutine that is still waiting is not started a second time.
            if(m_cRJCilck == null)
            {
                m_cRJCilck = StartCoroutine(StartCilck());
            }
        }
    }

    /// <summary>
    /// With the button's transition set to None, it gives no visual press feedback. The click hides
    /// the button, invokes MaskHideEvent, and only then calls Init, because Init removes the
    /// listeners that the invoke must reach.
    /// </summary>
    private void AnyKeyWaitInput()
    {
        AnyKeyReset(true);
        Button btn0 = m_tAnyKey.GetComponent<Button>();
        btn0.transition = Selectable.Transition.None;
        // The previous step's listener is removed first, so one tap closes the step once.
        btn0.onClick.RemoveAllListeners();
        btn0.onClick.AddListener(delegate () {
            AnyKeyReset(false);
            Debug.LogError("任意键， 点击了");
            MaskHideEvent.Invoke();
            Init();
        });
    }

    /// <summary>
    /// Passing false to SetParent keeps the local layout. Making the button the last sibling of the
    /// touch canvas draws it above that canvas's other children and lets it take raycasts first.
    /// </summary>
    private void AnyKeyReset(bool isSet)
    {
        if(isSet)
        {
            m_tAnyKey.gameObject.SetActive(true);
            m_tAnyKey.SetParent(m_rgTouchCanvans.transform, false);
            m_tAnyKey.SetAsLastSibling();
        }
        else
        {
            m_tAnyKey.gameObject.SetActive(false);
            m_tAnyKey.SetParent(this.transform.parent, false);
            m_tAnyKey.SetAsFirstSibling();
        }
    }

    /// <summary>
    /// 隐藏遮罩
    /// </summary>
    public void HideMask()
    {
        // Resets every piece a step can change so the next ShowMask starts clean. The state ends
        // as: no timer or pending Init2, no target, finger hidden at zero scale, touch flag off,
        // and message box back under this overlay.
        m_vec2MaskOff = Vector2.zero;

        if(m_cTimeCounter != null)
        {
            StopCoroutine(m_cTimeCounter);
            m_cTimeCounter = null;
        }
        // Init2 is scheduled by name in ShowMessage; cancelling it stops a pending dismissal from
        // ending the next step.
        CancelInvoke("Init2");

        m_fSaveTime = 0;
        m_nAutoDis = 0;

        //遮罩复原
        m_texShowBox.text = string.Empty;
        m_rtMask = null;
        m_rtBtn = null;

        //手指图标隐藏
        m_vec2FinOff = Vector2.zero;
        m_fFinRotOff = 0;
        m_rtFingerPoint.gameObject.SetActive(false);
        m_rtFinHighLight.gameObject.SetActive(false);
        m_rtFingerPoint.anchoredPosition = Vector2.zero;
        // Zero scale makes the next ShowFingerPoint scale tween grow the finger from nothing.
        m_rtFingerPoint.transform.localScale = Vector3.zero;
        m_rtFingerPoint.GetComponentInChildren<Animator>().enabled = false;
        m_rtFingerPointRot.rotation = Quaternion.identity;
        m_rtFingerPointRot.anchoredPosition = Vector2.zero;
        if(m_tFa != null)
        {
            // Kill(false) stops the hint loop without running its completion callbacks.
            m_tFa.Kill(false);
        }

        m_bAcceptTouch = false;

        //提示框隐藏
        m_texShowBox.text = string.Empty;
        m_strMsg = string.Empty;

        m_bCanTouch = false;

        m_goMessageBox.transform.SetParent(transform, false);
        m_goMessageBox.SetActive(false);

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Listeners are cleared before hiding, so callers that need MaskHideEvent invoke it before
    /// calling Init.
    /// </summary>
    public void Init()
    {
        ClearAllCallBack();
        HideMask();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // This handler only gets presses that land on this overlay's own graphic. Mode 2 checks
        // the bounds; mode 1 starts the blind drag; any other mode, including 0 after
        // OnRightJoyClcik, ignores the press.
        if (m_bAcceptTouch && m_nIsDarg == 2)
        {
            Vector2 pos;
            // The press position is converted into this overlay's local space, where LeftDown and
            // RightUp were computed.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(transform as RectTransform, eventData.pressPosition, m_camUICam, out pos);
            // For example, with LeftDown (-50,-30) and RightUp (50,30), a press at (20,10) passes
            // both tests and ends the step, while a press at (60,10) fails exp1 and is only
            // logged.
            bool exp1 = pos.x >= LeftDown.x && pos.x <= RightUp.x;
            bool exp2 = pos.y >= LeftDown.y && pos.y <= RightUp.y;

            if (exp1 && exp2)
            {
                Debug.LogWarning("点击了屏幕" + m_rtMask.name);
                MaskHideEvent.Invoke();
                HideMask();
            }
            else
            {
                Debug.LogWarning("exp1           " + exp1);
                Debug.LogWarning("exp2           " + exp2);
                Debug.LogWarning("点击了屏幕但是指针位置不对           " + pos);
            }
        }
        else if (m_bAcceptTouch && m_nIsDarg == 1)
        {
            // A press in drag mode registers the start and end callbacks with the left joystick;
            // the step finishes later in MoveGuideOverHandler.
            Debug.LogError("开始拖拽");
            AddBlindDragEvent();
        }
    }

    /// <summary>
    /// 设置箭头属性
    /// </summary>
    public void SetArrow()
    {
        // The arrow is moved out from under this overlay to its parent, so the overlay does not
        // hide or deactivate it along with itself.
        m_goArrow.transform.SetParent(transform.parent, false);
        // Placing the arrow at the sibling index just before this overlay draws it just under the
        // mask, whether it was appended after the overlay or already stood before it.
        m_goArrow.transform.SetSiblingIndex(m_goArrow.transform.GetSiblingIndex() < transform.GetSiblingIndex() ? transform.GetSiblingIndex() - 1 : transform.GetSiblingIndex());
        m_goArrow.GetComponent<RectTransform>().anchoredPosition = m_vec2ArrowPos;
        m_goArrow.SetActive(true);
    }

    /// <summary>
    /// Disabling the overlay's own Image stops it drawing and stops it catching raycasts, so
    /// presses go through to the joystick below.
    /// </summary>
    private void AddBlindDragEvent()
    {
        OnStartDrag = new UnityAction(OnFingerPress_LeftJoy);
        LeftControl.Blind_TouchStart_Event(OnStartDrag, true);
        OnEndDrag = new UnityAction(OnFingerUp_LeftJoy);
        LeftControl.Blind_TouchEnd_Event(OnEndDrag, true);

        m_imgSelf = transform.GetComponent<Image>();
        m_imgSelf.enabled = false;
    }

    /// <summary>
    /// 手指离开屏幕
    /// </summary>
    public void OnFingerUp_LeftJoy()
    {
        // Uses the looping tween built by FingerAnimator, so that must have run before the drag
        // begins. Releasing restarts the hint loop and shows the arrow and finger again.
        if(!m_tFa.IsPlaying())
        {
            m_tFa.Restart(true);
        }

        m_goArrow.SetActive(true);
        LeftControl.SetGround(true);

        if(!m_rtFingerPoint.gameObject.activeSelf)
        {
            m_rtFingerPoint.gameObject.SetActive(true);
        }      
    }

    /// <summary>
    /// 手指按住屏幕
    /// </summary>
    public void OnFingerPress_LeftJoy()
    {
        // While the finger is held down, the hint finger and arrow are hidden and the loop is
        // paused in place.
        m_rtFingerPoint.gameObject.SetActive(false);
        m_goArrow.SetActive(false);
        m_tFa.Pause();
    }

    /// <summary>
    /// Unregisters the same delegates that AddBlindDragEvent registered and turns the overlay Image
    /// back on before completing the step.
    /// </summary>
    public void MoveGuideOverHandler()
    {
        LeftControl.Blind_TouchStart_Event(OnStartDrag, false);
        LeftControl.Blind_TouchEnd_Event(OnEndDrag, false);
        m_imgSelf.enabled = true;
        
        m_goArrow.transform.SetParent(transform.parent, false);

        MaskHideEvent.Invoke();
        HideMask();
    }

    /// <summary>
    /// 右摇杆点击事件
    /// </summary>
    public void OnRightJoyClcik()
    {
        // Setting m_nIsDarg to 0 means later presses on the overlay are ignored until the mode is
        // set again. The finger is moved back under this overlay before HideMask resets it.
        GuideJoystickCtrl.Instance.ShowBothJoystick();

        m_nIsDarg = 0;
        MaskHideEvent.Invoke();
        m_rtFingerPoint.SetParent(transform, false);
        HideMask();

        RightControl.BlindTouchEvent(OnClick, false);
    }

    /// <summary>
    /// Checks at the end of each frame until touch is accepted, which happens after the finger or
    /// text tween finishes. It then registers OnClick once and clears its handle.
    /// </summary>
    private IEnumerator StartCilck()
    {
        OnClick = new UnityAction(OnRightJoyClcik);
        while (true)
        {
            if (m_bAcceptTouch)
            {
                RightControl.BlindTouchEvent(OnClick, true);
                m_cRJCilck = null;
                yield break;
            }
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// 设置手指动画完成时间
    /// </summary>
    /// <param name="str"></param>
    public void SetFingerDotweenDuration(string str)
    {
        // With a null string, an error is logged and the previous duration is kept.
        if(str == null)
        {
            Debug.LogError("SetFingerDotweenDuration target is null");
            return;
        }
        // An unparseable string sets the default of 1.
        float t = 1f;
        // TryParse writes 0 on failure, so t has to be set back to 1 afterwards.
        if (!float.TryParse(str, out t))
            t = 1f;
        m_fFMDuration = t;
    }

    /// <summary>
    /// 设置手指起始坐标
    /// </summary>
    /// <param name="str"></param>
    public void SetFingerInitPos(string str)
    {
        // Sets the start point for the next finger move; it needs "x,y" and uses 0 for a part that
        // does not parse.
        string[] arr = str.Split(',');
        float x = 0;
        float.TryParse(arr[0], out x);
        float y = 0;
        float.TryParse(arr[1], out y);
        m_rtFingerPoint.anchoredPosition = new Vector2(x, y);
    }

    /// <summary>
    /// 显示手指
    /// </summary>
    /// <param name="rect"></param>
    public void ShowFingerPoint(RectTransform rect)
    {
        // Touch is off for the whole move: OnUpdate turns it off again every frame, and OnComplete
        // turns it back on. The target is the rect's position in this overlay's space plus the
        // finger offset; for example, a rect at (200,100) with offset (-20,-40) gives (180,60).
        SetTouchEnable(false);

        m_rtFingerPoint.gameObject.SetActive(true);
        m_twFinScale = m_rtFingerPoint.DOScale(Vector3.one, m_fFMDuration);
        m_twFinScale.SetEase(m_acFingerScale);
        Vector2 screenPos = RectTransformUtility.WorldToScreenPoint(m_camUICam, rect.transform.position);
        Vector2 localPos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(this.transform as RectTransform, screenPos, m_camUICam, out localPos);

        Vector3 moveTarget = localPos + m_vec2FinOff;
        m_twFinMove = m_rtFingerPoint.GetComponent<RectTransform>().DOLocalMove(moveTarget, m_fFMDuration);
        m_twFinMove.OnComplete(delegate () {
            m_rtFingerPoint.GetComponentInChildren<Animator>().enabled = m_bIsPlayFinAni;
            SetTouchEnable(true);
        });
        m_twFinMove.OnUpdate(delegate ()
        {
            SetTouchEnable(false);
        });
        m_twFinMove.SetEase(m_acFingerMove);

        // Only the z angle is replaced with the offset from SetFingerPoinOffset; x and y are kept.
        m_rtFingerPointRot.rotation = Quaternion.Euler(m_rtFingerPointRot.rotation.eulerAngles.x, m_rtFingerPointRot.rotation.eulerAngles.y, m_fFinRotOff);

    }

    /// <summary>
    /// 特殊处理右摇杆指引
    /// </summary>
    public void ShowFingerPointToRightJoy()
    {
        // The finger is moved to the top of the touch canvas so it draws above the joystick. Its
        // target is fixed: with offset (0,30) it goes to (484,-174). On completion it is made the
        // last sibling again in case other children were added during the tween.
        Debug.LogError("右摇杆特殊处理");
        SetTouchEnable(false);
        m_rtFingerPoint.SetParent(m_rgTouchCanvans.transform, false);
        m_rtFingerPoint.SetAsLastSibling();
        m_rtFingerPoint.gameObject.SetActive(true);
        m_twFinScale = m_rtFingerPoint.DOScale(Vector3.one, m_fFMDuration);
        m_twFinScale.SetEase(m_acFingerScale);

        Vector3 moveTarget = m_vec2RightJoy + m_vec2FinOff;
        m_twFinMove = m_rtFingerPoint.GetComponent<RectTransform>().DOLocalMove(moveTarget, m_fFMDuration).OnComplete(delegate () {
            m_rtFingerPoint.GetComponentInChildren<Animator>().enabled = m_bIsPlayFinAni;
            SetTouchEnable(true);
            m_rtFingerPoint.SetAsLastSibling();
        });
        m_twFinMove.SetEase(m_acFingerMove);

        m_rtFingerPointRot.rotation = Quaternion.Euler(m_rtFingerPointRot.rotation.eulerAngles.x, m_rtFingerPointRot.rotation.eulerAngles.y, m_fFinRotOff);
    }

    /// <summary>
    /// 设置手指偏移量
    /// </summary>
    /// <param name="offset"></param>
    public void SetFingerPoinOffset(string offset)
    {
        // Needs three parts, "x,y,rotation". The rotation is written straight into m_fFinRotOff,
        // and any part that does not parse becomes 0. Both values are applied on the next finger
        // show.
        string[] arr = offset.Split(',');
        float x = 0;
        float.TryParse(arr[0], out x);
        float y = 0;
        float.TryParse(arr[1], out y);
        m_vec2FinOff = new Vector2(x, y);
        float.TryParse(arr[2], out m_fFinRotOff);
    }

    /// <summary>
    /// Builds the looping m_tFa that the drag callbacks pause and restart. The finger moves from
    /// its current position up by offset over 2 seconds, and with infinite loops it jumps back to
    /// the start each cycle.
    /// </summary>
    public void FingerAnimator(float offset)
    {
        m_rtFingerPoint.gameObject.SetActive(true);
        m_rtFingerPoint.GetComponentInChildren<Animator>().enabled = false;

        // For example, a finger at anchored (0,-100) with offset 80 moves to (0,-20).
        Vector2 target = m_rtFingerPoint.anchoredPosition + new Vector2(0, offset);
        m_tFa = m_rtFingerPoint.DOLocalMove(target, 2f);
        m_tFa.SetLoops(-1);
        m_tFa.OnPlay(delegate () {
            LeftControl.SetGround(true);
        });

    }

    /// <summary>
    /// 关闭手指
    /// </summary>
    public void HideFingerPoint()
    {
        m_rtFingerPoint.gameObject.SetActive(false);
    }

    /// <summary>
    /// 显示高亮连线
    /// </summary>
    /// <param name="msg"></param>
    public void ShowLinePoint(string msg)
    {
        // Expects "x,y,width,rotation". For example, "0,50,300,45" places the line at (0,50),
        // makes it 300 wide and rotates it 45 degrees about z.
        string[] arr = msg.Split(',');
        float x = 0;
        float.TryParse(arr[0], out x);
        float y = 0;
        float.TryParse(arr[1], out y);
        Vector2 linePos = new Vector2(x, y);

        float width = 0;
        float.TryParse(arr[2], out width);
        Vector2 wh = new Vector2(width, m_rtLine.sizeDelta.y);

        float rot = 0;
        float.TryParse(arr[3], out rot);
        Vector3 rotation = new Vector3(0, 0, rot);

        m_rtLine.anchoredPosition = linePos;
        m_rtLine.sizeDelta = wh;
        m_rtLine.localRotation = Quaternion.Euler(rotation);
        m_rtLine.gameObject.SetActive(true);
    }

    /// <summary>
    /// 关闭连线动画
    /// </summary>
    public void HideLinePoint()
    {
        m_rtLine.gameObject.SetActive(false);
    }

    /// <summary>
    /// 隐藏msg
    /// </summary>
    public void HideMsgBox()
    {
        // Sets the raycasters and the touch flag directly instead of calling SetTouchEnable, so
        // EasyTouchMask is left as it was.
        m_goMessageBox.SetActive(false);
        m_bAcceptTouch = true;
        m_rgThisCanvans.enabled = true;
        m_rgTouchCanvans.enabled = true;
        m_twText = null;
    }

    /// <summary>
    /// 显示msg
    /// </summary>
    /// <param name="msg"></param>
    public void ShowMessage(string msg)
    {
        // Clearing the text first makes DOText type from empty; the true argument enables rich
        // text. OnStart decides whether touch stays on while the text types, and OnComplete always
        // turns it back on.
        m_texShowBox.text = string.Empty;
        m_strMsg = msg;
        m_twText = m_texShowBox.DOText(m_strMsg, m_fDuration, true).OnStart(delegate () {

            if (m_bCanTouch)
            {
                m_goMessageBox.transform.SetParent(transform.parent, false);
                SetTouchEnable(true);
            }
            else
            {
                SetTouchEnable(false);
            }

            m_goMessageBox.SetActive(true);
        });
        m_twText.OnComplete(delegate () {
            SetTouchEnable(true);
            m_twText = null;

            // The timer starts only if none is running and the overlay is still active; Unity
            // cannot start a coroutine on an inactive object.
            if (m_cTimeCounter == null && gameObject.activeSelf)
            {
                m_cTimeCounter = StartCoroutine(TimeCounter());
            }

            // When both conditions hold, this 3-second Init2 and the looping TimeCounter both run,
            // and whichever reaches its limit first ends the step.
            if (m_bCanTouch && m_nAutoDis == 1)
            {
                Invoke("Init2", 3);
            }
        });
    }

    /// <summary>
    /// 设置消息框参数
    /// </summary>
    /// <param name="msg"></param>
    public void SetMsgBoxArg(string msg)
    {
        // Expects "x,y,width,height"; for example, "0,200,400,120" gives a 400 by 120 box anchored
        // at (0,200).
        string[] arr = msg.Split(',');
        float pos_x = 0;
        float.TryParse(arr[0], out pos_x);
        float pos_y = 0;
        float.TryParse(arr[1], out pos_y);
        float width = 0;
        float.TryParse(arr[2], out width);
        float high = 0;
        float.TryParse(arr[3], out high);

        m_goMessageBox.GetComponent<RectTransform>().anchoredPosition = new Vector2(pos_x, pos_y);
        m_goMessageBox.GetComponent<RectTransform>().sizeDelta = new Vector2(width, high);
    }

    /// <summary>
    /// 计时器
    /// </summary>
    /// <returns></returns>
    private IEnumerator TimeCounter()
    {
        // With auto-dismiss on, at about 60 frames per second a 5-second limit is reached after
        // roughly 300 frames. With it off, the coroutine checks once and ends unless m_fSaveTime
        // is already past the limit.
        bool autoDismiss = m_nAutoDis == 1;
        //计时器
        do
        {
            yield return null;

            m_fSaveTime += Time.deltaTime;

            if (m_fSaveTime >= m_fAutoDisTime)
            {
                AnyKeyReset(false);
                MaskHideEvent.Invoke();
                Init();
                yield break;
            }

        } while (autoDismiss);
    }

    /// <summary>
    /// Called by name through Invoke and CancelInvoke, so renaming it breaks both string calls.
    /// </summary>
    public void Init2()
    {
        AnyKeyReset(false);
        MaskHideEvent.Invoke();
        Init();
    }

    #region 道具填充动画
    /// <summary>
    /// 道具填充动画
    /// </summary>
    /// <param name="target"></param>
    /// <param name="duration"></param>
    public void PlayFillEffect(GameObject target, float duration)
    {
        // The target needs an Image and a first child with an Image. It is hidden while both
        // switch to radial fill at 0, then shown again empty. Both fills share the duration and
        // curve; t1 turns touch off when it starts, and t2 finishes by restoring touch and
        // invoking FillEffectOver.
        if(target == null)
        {
            Debug.LogError("PlayFillEffect target is null");
            return;
        }
        target.SetActive(false);
        Image[] imaArray = new Image[2];
        imaArray[0] = target.GetComponent<Image>();
        imaArray[1] = target.transform.GetChild(0).GetComponent<Image>();

        ChangeImageType(imaArray[0], true);
        ChangeImageType(imaArray[1], true);

        target.SetActive(true);
        Tweener t1 = imaArray[0].DOFillAmount(1, duration);
        t1.OnComplete(delegate () {
            ChangeImageType(imaArray[0], false);
        });
        t1.SetEase(m_acPFE);
        t1.OnStart(delegate () {
            SetTouchEnable(false);
        });

        Tweener t2 = imaArray[1].DOFillAmount(1, duration);
        t2.OnComplete(delegate () {
            ChangeImageType(imaArray[1], false);
            FillEffectOver.Invoke();
            SetTouchEnable(true);
        });
        t2.SetEase(m_acPFE);
    }

    /// <summary>
    /// Switching back to Simple drops the filled type after the tween, so the image draws in full
    /// again.
    /// </summary>
    private void ChangeImageType(Image img, bool isForward)
    {
        if (isForward)
        {
            img.type = Image.Type.Filled;
            img.fillMethod = Image.FillMethod.Radial360;
            img.fillAmount = 0;
        }
        else
        {
            img.type = Image.Type.Simple;
        }
    }
    #endregion
    public bool GetLeftJoyStickVisable()
    {
        return LeftControl.GetVisible();
    }
    /// <summary>
    /// 停止移动开火
    /// </summary>
    public void PlayStopMoveAndFire()
    {
        sc.MoveSpeed = 0;
        sc.OnMoveEnd.Invoke();
        sc.OnFireEnd.Invoke();
    }

    #region 控制开关
    /// <summary>
    /// Passing true to GetComponentInChildren also finds inactive children, so the joysticks are
    /// found even while hidden.
    /// </summary>
    private void JoystickControlInit()
    {
        LeftControl = GameObject.Find("EasyTouch").GetComponentInChildren<LeftJoystickControl>(true);
        RightControl = GameObject.Find("EasyTouch").GetComponentInChildren<RightJoystickControl>(true);
        sc = GameObject.Find("Player").GetComponentInChildren<SoldierControl>(true);
    }

    /// <summary>
    /// 开启或关闭所有触屏
    /// </summary>
    public void SetTouchEnable(bool isAccept)
    {
        // The blocking mask is always the opposite of the flag: false turns off both raycasters
        // and the touch flag and shows EasyTouchMask.
        m_rgThisCanvans.enabled = isAccept;
        m_rgTouchCanvans.enabled = isAccept;
        m_bAcceptTouch = isAccept;
        m_goEasyTouchMask.SetActive(!isAccept);
    }
    #endregion

}
