/*
 * Drives the tutorial guide overlay, its finger and line hints, typed messages, the radial fill
 * effect, the story dialogue controller and the highlight mask. It builds a scene in code, then
 * calls pointer handlers, stick touch events and guide methods directly and checks positions,
 * activity and the Touch gate. Rect queues each built object in m_Built, and Up activates the
 * queue in build order. That way every field is wired before any component becomes active, and
 * parents, built first, wake before their children. Scene has to run first in each guide test; it
 * attaches the hides counter only after its own HideMask, so every test starts counting from zero.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Xunit;

public class GuideTests : World
{
    /// <summary>
    /// A fresh identity curve on each read (0 at 0, 1 at 1), so tweens eased by it progress in step
    /// with time; half-way checks such as a fill of 0.4 to 0.6 rely on that.
    /// </summary>
    static AnimationCurve Lin { get { return AnimationCurve.Linear(0f, 0f, 1f, 1f); } }
    /// <summary>
    /// Objects built since the last Up; cleared there so a later Up switches on only what a test
    /// added afterwards.
    /// </summary>
    readonly List<GameObject> m_Built = new List<GameObject>();
    /// <summary>
    /// Names logged by the SoldierControl callbacks wired in Scene; the story test looks for "fire
    /// end" after HideJoystick.
    /// </summary>
    readonly List<string> m_Calls = new List<string>();
    Camera uiCam;
    RectTransform canvas, easyTouch;
    GameObject etMask;
    ETCJoystick left, right;
    SoldierControl sc;
    CamControl cam;
    GuideUIMaskCtrl guide;
    /// <summary>
    /// Counts MaskHideEvent raises once Listen has attached; the tests use it to tell when a guide
    /// step ended.
    /// </summary>
    int hides;

    /// <summary>An inactive UI object; Up() switches on all built so far, parents first.</summary>
    RectTransform Rect(string name, Transform parent, Vector2 pos, Vector2 size, params System.Type[] more)
    {
        // RectTransform is always requested so the cast of the transform below cannot fail; the
        // caller's UI component types follow it.
        var types = new List<System.Type> { typeof(RectTransform) };
        types.AddRange(more);
        var rt = (RectTransform)Make(name, parent, types.ToArray()).transform;
        rt.anchoredPosition = pos;
        rt.sizeDelta = size;
        // Held for Up instead of being activated now, so fields the tests assign after Rect are
        // set before the object's components start.
        m_Built.Add(rt.gameObject);
        return rt;
    }

    void Up()
    {
        foreach (GameObject go in m_Built) go.SetActive(true);
        m_Built.Clear();
    }

    /// <summary>An orthographic UI camera on which one world unit is one pixel about the screen's centre.</summary>
    void UICamera()
    {
        uiCam = Make("UICamera", null, typeof(Camera)).GetComponent<Camera>();
        uiCam.orthographic = true;
        // Half the screen height as orthographic size makes the view exactly Screen.height units
        // tall: 720 pixels give size 360 and a view from -360 to 360, one unit per pixel.
        uiCam.orthographicSize = Screen.height / 2f;
        // Set back on z so UI at z 0 lies in front of the camera.
        uiCam.transform.position = new Vector3(0, 0, -100);
        uiCam.gameObject.SetActive(true);
    }

    /// <summary>
    /// Turns an offset from the screen centre into screen pixels; on a 1280x720 screen (200, 100)
    /// becomes (840, 460), the form the pointer and raycast checks take.
    /// </summary>
    static Vector2 Screen0(float x, float y) { return new Vector2(x + Screen.width / 2f, y + Screen.height / 2f); }
    /// <summary>
    /// Vector2 arguments widen with z 0; the 0.01 tolerance absorbs float error from tweens and
    /// layout.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) { Assert.True(Vector3.Distance(expected, actual) < 0.01f, expected + " vs " + actual); }
    /// <summary>
    /// Press and current position are the same point, so a handler reading either sees the tap
    /// where it was made.
    /// </summary>
    static PointerEventData Press(float x, float y) { return new PointerEventData { pressPosition = Screen0(x, y), position = Screen0(x, y) }; }

    /// <summary>The fight scene as the guide looks it up: UI camera, main canvas, EasyTouch sticks,
    /// PointCanvas with its EasyTouchMask, Player, MainCamera, the guide joysticks and the guide overlay.</summary>
    void Scene()
    {
        UICamera();
        // Both full-screen canvases carry a GraphicRaycaster; Touch reads each one's enabled flag
        // to tell whether input can reach the UI and the sticks.
        canvas = Rect("Canvas", null, Vector2.zero, new Vector2(1280, 720), typeof(Canvas), typeof(GraphicRaycaster));
        easyTouch = Rect("EasyTouch", null, Vector2.zero, new Vector2(1280, 720), typeof(Canvas), typeof(GraphicRaycaster));
        left = Rect("LeftJoystick", easyTouch, new Vector2(-480, -200), new Vector2(200, 200), typeof(Image), typeof(CanvasGroup), typeof(ETCJoystick), typeof(LeftJoystickControl)).GetComponent<ETCJoystick>();
        // The left stick's Ground object is what SetGround and GetGround act on in the drag-mode
        // test.
        left.GetComponent<LeftJoystickControl>().Ground = Rect("Ground", left.transform, Vector2.zero, Vector2.one).gameObject;
        right = Rect("RightJoystick", easyTouch, new Vector2(484, -204), new Vector2(200, 200), typeof(CanvasGroup), typeof(ETCJoystick), typeof(RightJoystickControl)).GetComponent<ETCJoystick>();
        var point = Rect("PointCanvas", null, Vector2.zero, new Vector2(1280, 720), typeof(Canvas));
        etMask = Rect("EasyTouchMask", point, Vector2.zero, new Vector2(1280, 720), typeof(Image)).gameObject;
        var player = Make("Player", null, typeof(CharacterController), typeof(SoldierControl));
        m_Built.Add(player);
        sc = player.GetComponent<SoldierControl>();
        sc.RightJoystick = right;
        sc.LeftControl = left.GetComponent<LeftJoystickControl>();
        sc.RightControl = right.GetComponent<RightJoystickControl>();
        // The callbacks only log names into m_Calls, so the tests can see which ones the guide and
        // story code fired.
        sc.OnMoveStart = () => m_Calls.Add("move");
        sc.OnMoveEnd = () => m_Calls.Add("move end");
        sc.OnFireEnd = () => m_Calls.Add("fire end");
        var main = Make("MainCamera", null, typeof(Camera), typeof(CamControl));
        m_Built.Add(main);
        // Tagged so Camera.main and lookups by tag find this camera.
        main.tag = "MainCamera";
        cam = main.GetComponent<CamControl>();
        cam.player = cam.FllowTarget = player.transform;
        sc.camControl = cam;
        var joy = Rect("GuideJoystick", canvas, Vector2.zero, Vector2.zero, typeof(GuideJoystickCtrl)).GetComponent<GuideJoystickCtrl>();
        joy.m_imgMask = Rect("ButtonMask", canvas, Vector2.zero, new Vector2(1280, 720), typeof(Image)).GetComponent<Image>();

        // The guide's image fills the canvas; the finger, line, box, arrow and any-key parts below
        // are all wired before Up, so the guide starts with every reference set.
        guide = Rect("GuideMask", canvas, Vector2.zero, new Vector2(1280, 720), typeof(Image), typeof(GuideUIMaskCtrl)).GetComponent<GuideUIMaskCtrl>();
        // Both events are created here so Listen and the fill test have an event to attach to.
        guide.MaskHideEvent = new UnityEvent();
        guide.FillEffectOver = new UnityEvent();
        guide.m_rtMaskPoint = Rect("MaskPoint", guide.transform, Vector2.zero, new Vector2(100, 100));
        guide.m_imgHlMaskIcon = Rect("Icon", guide.m_rtMaskPoint, Vector2.zero, new Vector2(80, 80), typeof(Image)).GetComponent<Image>();
        guide.m_rtFingerPoint = Rect("Finger", guide.transform, Vector2.zero, new Vector2(60, 60), typeof(Animator));
        guide.m_rtFingerPointRot = Rect("FingerRot", guide.m_rtFingerPoint, Vector2.zero, new Vector2(60, 60));
        guide.m_rtFinHighLight = Rect("HighLight", guide.transform, Vector2.zero, new Vector2(60, 60));
        guide.m_rtLine = Rect("Line", guide.transform, Vector2.zero, new Vector2(10, 8));
        guide.m_goMessageBox = Rect("MessageBox", guide.transform, Vector2.zero, new Vector2(300, 100)).gameObject;
        guide.m_texShowBox = Rect("Msg", guide.m_goMessageBox.transform, Vector2.zero, new Vector2(300, 100), typeof(Text)).GetComponent<Text>();
        guide.m_goArrow = Rect("Arrow", guide.transform, Vector2.zero, new Vector2(50, 50)).gameObject;
        guide.m_tAnyKey = Rect("AnyKey", canvas, Vector2.zero, new Vector2(1280, 720), typeof(Image), typeof(Button));
        guide.m_acFingerScale = guide.m_acFingerMove = guide.m_acPFE = Lin;
        Up();
        // Up switches everything on, one frame runs, then the guide is hidden; Listen comes after
        // HideMask so any hide event it raises stays out of the count.
        Host.Frame(1f / 30);
        guide.HideMask();
        Listen();
    }

    void Listen() { guide.MaskHideEvent.AddListener(() => hides++); }
    /// <summary>
    /// True only when the guide accepts touches, both raycasters are on and the EasyTouchMask is
    /// off: the tests' measure of whether taps currently reach the game.
    /// </summary>
    bool Touch { get { return guide.m_bAcceptTouch && canvas.GetComponent<GraphicRaycaster>().enabled && easyTouch.GetComponent<GraphicRaycaster>().enabled && !etMask.activeSelf; } }

    [Fact]
    public void GuideMaskTapInsideTheTargetEndsTheStep()
    {
        Scene();
        // The panel sits at (100, -50) and the target at (100, 150) inside it, so the target's
        // centre is (200, 100) on the canvas and its 100x60 size spans (150, 70) to (250, 130).
        var target = Rect("Target", Rect("Panel", canvas, new Vector2(100, -50), new Vector2(400, 400)), new Vector2(100, 150), new Vector2(100, 60));
        Up();
        Assert.False(guide.gameObject.activeSelf);
        guide.SetMaskOffset("10,-5");
        guide.ShowMask(target, target);
        Assert.True(guide.gameObject.activeSelf);
        // The mask point takes the "10,-5" offset, (200, 100) + (10, -5) = (210, 95), while
        // LeftDown and RightUp stay the target's own corners.
        Near(new Vector2(210, 95), guide.m_rtMaskPoint.anchoredPosition);
        Near(new Vector2(150, 70), guide.LeftDown);
        Near(new Vector2(250, 130), guide.RightUp);
        // Ignored, because touch has not been enabled yet.
        guide.OnPointerDown(Press(200, 100));
        Assert.Equal(0, hides);

        guide.SetTouchEnable(true);
        Assert.True(Touch);
        // (260, 100) lies right of x 250 and (200, 50) below y 70, so both miss the target and the
        // step stays open.
        guide.OnPointerDown(Press(260, 100));
        guide.OnPointerDown(Press(200, 50));
        Assert.Equal(0, hides);
        Assert.True(guide.gameObject.activeSelf);
        // (250, 70) is the target's exact lower-right corner and counts as a hit, so edges are
        // inclusive; the step ends, the guide hides, the mask reference is cleared and touch goes
        // off again.
        guide.OnPointerDown(Press(250, 70));
        Assert.Equal(1, hides);
        Assert.False(guide.gameObject.activeSelf);
        Assert.Null(guide.m_rtMask);
        Assert.False(guide.m_bAcceptTouch);
        guide.ShowMask(target, target);
        // A new step lands at the plain centre (200, 100): the offset applied to the earlier step
        // only.
        Near(new Vector2(200, 100), guide.m_rtMaskPoint.anchoredPosition);

        // The any-key step: the key goes on top of the sticks until it is pressed.
        Transform key = guide.m_tAnyKey;
        // With the any-key object as second argument, the key moves under EasyTouch as its last
        // child, which draws it over the sticks.
        guide.ShowMask(target, (RectTransform)key);
        Assert.True(key.gameObject.activeSelf);
        Assert.Same(easyTouch, key.parent);
        Assert.Equal(easyTouch.childCount - 1, key.GetSiblingIndex());
        // Clicking ends the step and returns the key to the main canvas as its first child.
        key.GetComponent<Button>().onClick.Invoke();
        Assert.Equal(2, hides);
        Assert.False(key.gameObject.activeSelf);
        Assert.Same(canvas, key.parent);
        Assert.Equal(0, key.GetSiblingIndex());
        Assert.False(guide.gameObject.activeSelf);
        // hides stays at 2 even when the event is raised directly, so after the any-key step the
        // counting listener no longer receives it.
        guide.MaskHideEvent.Invoke();
        Assert.Equal(2, hides);
    }

    [Fact]
    public void GuideMaskHandsTheSticksTouchesToTheFingerHints()
    {
        Scene();
        var target = Rect("Target", canvas, new Vector2(-480, -200), new Vector2(200, 200));
        Up();
        Transform finger = guide.m_rtFingerPoint;
        // Drag mode 1, with the target placed over the left stick.
        guide.m_nIsDarg = 1;
        guide.ShowMask(target, target);
        guide.FingerAnimator(30);
        guide.SetTouchEnable(true);
        // In this mode any press switches the guide's own image off.
        guide.OnPointerDown(Press(0, 0));
        Assert.False(guide.GetComponent<Image>().enabled);
        // While the stick is held, the finger and arrow hide and the finger's motion stops: its
        // position is unchanged 0.5 s later.
        left.onTouchStart.Invoke();
        Assert.False(finger.gameObject.activeSelf);
        Assert.False(guide.m_goArrow.activeSelf);
        Vector3 at = finger.localPosition;
        Run(0.5f);
        Assert.Equal(at, finger.localPosition);
        // Ground is cleared first so the release can be seen setting it back; the release also
        // brings the finger and arrow back and the finger moves upward again.
        sc.LeftControl.SetGround(false);
        left.onTouchUp.Invoke();
        Assert.True(finger.gameObject.activeSelf);
        Assert.True(guide.m_goArrow.activeSelf);
        Assert.True(sc.LeftControl.GetGround());
        Run(0.5f);
        Assert.True(finger.localPosition.y > at.y);
        // Ending the move step raises the hide event once, re-enables the image and hides the
        // guide; a later release no longer shows the finger.
        guide.MoveGuideOverHandler();
        Assert.Equal(1, hides);
        Assert.True(guide.GetComponent<Image>().enabled);
        Assert.False(guide.gameObject.activeSelf);
        left.onTouchUp.Invoke();
        Assert.False(finger.gameObject.activeSelf);

        // Mode 3: the right stick's touch ends the step once the finger has arrived.
        guide.m_nIsDarg = 3;
        guide.ShowMask(target, target);
        // The finger travels under EasyTouch toward the right stick with touch held off, so a
        // stick touch before it arrives does not end the step.
        guide.ShowFingerPointToRightJoy();
        Assert.Same(easyTouch, finger.parent);
        Assert.False(Touch);
        right.onTouchStart.Invoke();
        Run(0.5f);
        Assert.Equal(1, hides);
        Run(0.6f);
        // By 1.1 s the finger sits on the right stick at (484, -204) and touch is back.
        Near(new Vector3(484, -204, 0), finger.localPosition);
        Assert.True(Touch);
        // This touch ends the step: mode drops to 0, the finger returns under the guide, camera
        // control goes back to Normal and the soldier is active; a third touch counts nothing.
        right.onTouchStart.Invoke();
        Assert.Equal(2, hides);
        Assert.Equal(0, guide.m_nIsDarg);
        Assert.Same(guide.transform, finger.parent);
        Assert.False(guide.gameObject.activeSelf);
        Assert.Equal(ControlState.Normal, cam.Controls);
        Assert.True(sc.GetActive());
        right.onTouchStart.Invoke();
        Assert.Equal(2, hides);
    }

    [Fact]
    public void FingerHintsTweenInAndParseTheirArguments()
    {
        Scene();
        var target = Rect("Target", canvas, new Vector2(-300, 150), new Vector2(100, 100));
        Up();
        RectTransform finger = guide.m_rtFingerPoint;
        // Duration 0.5 s; the offset holds x, y and a z rotation of 45 degrees; the start position
        // is applied at once.
        guide.SetFingerDotweenDuration("0.5");
        guide.SetFingerPoinOffset("10,-20,45");
        guide.SetFingerInitPos("-100,0");
        Assert.Equal(new Vector2(-100, 0), finger.anchoredPosition);
        guide.ShowFingerPoint(target);
        Assert.True(finger.gameObject.activeSelf);
        Assert.Equal(45f, guide.m_rtFingerPointRot.eulerAngles.z, 3);
        // Mid-tween the finger is still scaling up and touch is held off.
        Run(0.3f);
        Assert.False(Touch);
        Assert.InRange(finger.localScale.x, 0.1f, 0.9f);
        Run(0.3f);
        // The end position is target plus offset, (-300, 150) + (10, -20) = (-290, 130), at full
        // scale, with the Animator back on and touch restored.
        Near(new Vector3(-290, 130, 0), finger.localPosition);
        Assert.Equal(Vector3.one, finger.localScale);
        Assert.True(finger.GetComponent<Animator>().enabled);
        Assert.True(Touch);

        // FingerAnimator switches the Animator off and moves the finger by script; the checks keep
        // y between the rest height 130 and 160, first up, then back down.
        guide.FingerAnimator(30);
        Assert.False(finger.GetComponent<Animator>().enabled);
        Run(1f);
        float mid = finger.localPosition.y;
        Assert.InRange(mid, 145f, 160f);
        Run(1.5f);
        Assert.InRange(finger.localPosition.y, 130f, mid - 5f);

        // Line arguments are x, y, width and z angle; the height keeps the 8 set in Scene.
        guide.ShowLinePoint("5,6,120,30");
        Assert.Equal(new Vector2(5, 6), guide.m_rtLine.anchoredPosition);
        Assert.Equal(new Vector2(120, 8), guide.m_rtLine.sizeDelta);
        Assert.Equal(30f, guide.m_rtLine.localEulerAngles.z, 3);
        Assert.True(guide.m_rtLine.gameObject.activeSelf);
        // Message-box arguments are x, y, width and height.
        guide.SetMsgBoxArg("1,2,300,80");
        var box = (RectTransform)guide.m_goMessageBox.transform;
        Assert.Equal(new Vector2(1, 2), box.anchoredPosition);
        Assert.Equal(new Vector2(300, 80), box.sizeDelta);
        // A value that does not parse sets 1, not the earlier 0.5.
        guide.SetFingerDotweenDuration("soon");
        Assert.Equal(1f, guide.m_fFMDuration);
    }

    [Fact]
    public void GuideMessageTypesClosesTheStepAndFillsItems()
    {
        Scene();
        var target = Rect("Target", canvas, Vector2.zero, new Vector2(100, 100));
        var item = Rect("Item", canvas, Vector2.zero, new Vector2(100, 100), typeof(Image));
        Rect("Glow", item, Vector2.zero, new Vector2(100, 100), typeof(Image));
        Up();
        guide.ShowMask(target, target);
        // Typing takes 0.6 s, and auto-dismiss is on with a 1 s wait.
        guide.m_fDuration = 0.6f;
        guide.m_nAutoDis = 1;
        guide.m_fAutoDisTime = 1f;
        guide.ShowMessage("Tap to fire!");
        Run(0.3f);
        Assert.True(guide.m_goMessageBox.activeSelf);
        Assert.False(Touch);
        // At 0.3 s about half of the 12 characters are typed; xUnit's StartsWith takes the
        // expected prefix first, so this checks that the typed text is a prefix of the full
        // message.
        Assert.InRange(guide.m_texShowBox.text.Length, 3, 9);
        Assert.StartsWith(guide.m_texShowBox.text, "Tap to fire!");
        Run(0.4f);
        Assert.Equal("Tap to fire!", guide.m_texShowBox.text);
        // Touch stays off while typing and returns once the whole text shows.
        Assert.True(Touch);
        Run(0.8f);
        // Typing ends at 0.6 s; at 1.5 s the step is still open, and by 1.8 s it has hidden once
        // with the box off and its text emptied.
        Assert.Equal(0, hides);
        Assert.True(guide.gameObject.activeSelf);
        Run(0.3f);
        Assert.Equal(1, hides);
        Assert.False(guide.gameObject.activeSelf);
        Assert.False(guide.m_goMessageBox.activeSelf);
        Assert.Equal("", guide.m_texShowBox.text);

        guide.SetTouchEnable(true);
        int over = 0;
        guide.FillEffectOver.AddListener(() => over++);
        // The item and its Glow child both switch to radial fills starting empty.
        guide.PlayFillEffect(item.gameObject, 1f);
        Image[] images = item.GetComponentsInChildren<Image>();
        Assert.Equal(2, images.Length);
        foreach (Image i in images)
        {
            Assert.Equal(Image.Type.Filled, i.type);
            Assert.Equal(Image.FillMethod.Radial360, i.fillMethod);
            Assert.Equal(0f, i.fillAmount);
        }
        Run(0.5f);
        Assert.False(Touch);
        // Half way through the 1 s fill each image is near 0.5 and touch is off; at the end
        // FillEffectOver fires once, touch returns and the images go back to Simple.
        foreach (Image i in images) Assert.InRange(i.fillAmount, 0.4f, 0.6f);
        Run(0.6f);
        Assert.Equal(1, over);
        Assert.True(Touch);
        foreach (Image i in images) Assert.Equal(Image.Type.Simple, i.type);

        // A touch step closed before its 3 s auto-dismiss leaves the next step open.
        guide.ShowMask(target, target);
        guide.m_bCanTouch = true;
        guide.m_nAutoDis = 1;
        guide.ShowMessage("Go");
        Run(0.7f);
        guide.Init();
        guide.ShowMask(target, target);
        Run(3f);
        Assert.True(guide.gameObject.activeSelf);
    }

    [Fact]
    public void StoryLinesTypeShowNextAndMoveOn()
    {
        Scene();
        var panel = Rect("MsgPanel", canvas, Vector2.zero, new Vector2(600, 200));
        // Marker positions on the canvas; ShowMessage copies them from the chosen side's MsgRect
        // onto the panel, text, name and head.
        RectTransform Pos(string n, float x, float y) { return Rect(n, canvas, new Vector2(x, y), Vector2.one); }
        var story = Rect("Story", canvas, Vector2.zero, Vector2.zero, typeof(StoryIntroduceCtrl)).GetComponent<StoryIntroduceCtrl>();
        story.m_goMsgPanel = panel.gameObject;
        story.m_tBgImage = Rect("Bg", panel, Vector2.zero, new Vector2(600, 200), typeof(Image));
        story.m_texMsgBox = Rect("Msg", panel, Vector2.zero, new Vector2(400, 100), typeof(Text)).GetComponent<Text>();
        story.m_ImgName = Rect("Name", panel, Vector2.zero, new Vector2(100, 30), typeof(Image)).GetComponent<Image>();
        story.m_texName = Rect("NameText", story.m_ImgName.transform, Vector2.zero, new Vector2(100, 30), typeof(Text)).GetComponent<Text>();
        story.m_ImgHead = Rect("Head", panel, Vector2.zero, new Vector2(100, 100), typeof(Image)).GetComponent<Image>();
        story.m_btnPlay = Rect("Next", panel, Vector2.zero, new Vector2(50, 50), typeof(Image), typeof(Button)).GetComponent<Button>();
        story.LeftRect = new MsgRect { BoxPanelPos = Pos("LB", -300, -200), MsgRectPos = Pos("LM", 50, 0), NameRectPos = Pos("LN", -150, 80), HeadIconRectPos = Pos("LH", -250, 0) };
        story.RightRect = new MsgRect { BoxPanelPos = Pos("RB", 300, -200), MsgRectPos = Pos("RM", -50, 0), NameRectPos = Pos("RN", 150, 80), HeadIconRectPos = Pos("RH", 250, 0) };
        story.m_sprHead = new Sprite();
        Up();
        // Neither reference is assigned here; the controller finds the scene's CamControl and
        // SoldierControl itself after Up.
        Assert.Same(cam, story.m_camctrl);
        Assert.Same(sc, story.sc);

        int over = 0;
        story.OnMsgShowOver = () => over++;
        // "L" picks LeftRect; typing takes 0.5 s and the move-on time is 1 s.
        story.m_strRect = "L";
        story.m_strShowName = "Ann";
        story.m_strTarget = "Go left now";
        story.m_fDuration = 0.5f;
        story.m_fDurMoveOn = 1f;
        story.ShowMessage();
        Assert.Equal(new Vector2(-300, -200), panel.anchoredPosition);
        Assert.Equal(new Vector2(50, 0), story.m_texMsgBox.rectTransform.anchoredPosition);
        Assert.Equal(new Vector2(-150, 80), story.m_ImgName.rectTransform.anchoredPosition);
        Assert.Equal(new Vector2(-250, 0), story.m_ImgHead.rectTransform.anchoredPosition);
        Assert.Equal("Ann", story.m_texName.text);
        Assert.Same(story.m_sprHead, story.m_ImgHead.sprite);
        // The play button stays hidden until typing ends, and then OnMsgShowOver runs once.
        Assert.False(story.m_btnPlay.gameObject.activeSelf);
        Run(0.3f);
        Assert.InRange(story.m_texMsgBox.text.Length, 2, 9);
        Run(0.3f);
        Assert.Equal("Go left now", story.m_texMsgBox.text);
        Assert.True(story.m_btnPlay.gameObject.activeSelf);
        Assert.Equal(1, over);

        // The next line, set before the move-on time, plays on its own and may be skipped.
        story.m_strRect = "R";
        story.m_strTarget = "And right";
        // Setting m_bIs with new text before the move-on time lets the right-hand line start by
        // itself.
        story.m_bIs = true;
        Run(1f);
        Assert.Equal(new Vector2(300, -200), panel.anchoredPosition);
        // The right side mirrors the background and head with a 180 degree y rotation.
        Assert.Equal(180f, story.m_tBgImage.localEulerAngles.y, 3);
        Assert.Equal(180f, story.m_ImgHead.transform.localEulerAngles.y, 3);
        Assert.False(story.m_btnPlay.gameObject.activeSelf);
        Assert.True(story.m_texMsgBox.text.Length < 9);
        // A mouse press during typing shows the whole line at once, reveals the button and runs
        // OnMsgShowOver; nothing more fires afterwards.
        Host.MouseDown();
        Host.Frame(1f / 30);
        Assert.Equal("And right", story.m_texMsgBox.text);
        Assert.True(story.m_btnPlay.gameObject.activeSelf);
        Assert.Equal(2, over);
        Run(0.5f);
        Assert.Equal(2, over);

        // HideJoystick puts the camera in GuideHideJoy, stops the soldier, deactivates the sticks,
        // fades them to alpha 0 and fires OnFireEnd; JoystickInit undoes each of these.
        story.HideJoystick();
        Assert.Equal(ControlState.GuideHideJoy, cam.Controls);
        Assert.False(sc.GetActive());
        Assert.False(left.activated);
        Assert.Equal(0f, left.GetComponent<CanvasGroup>().alpha);
        Assert.Contains("fire end", m_Calls);
        story.JoystickInit();
        Assert.Equal(ControlState.Normal, cam.Controls);
        Assert.True(sc.GetActive());
        Assert.True(left.activated && right.activated);
        Assert.Equal(1f, right.GetComponent<CanvasGroup>().alpha);

        // Ending the conversation hides the button and clears OnMsgShowOver, so no later line can
        // raise the count past 2.
        story.PlayConversionOver();
        Assert.False(story.m_btnPlay.gameObject.activeSelf);
        Assert.Null(story.OnMsgShowOver);
        panel.gameObject.SetActive(false);
        Run(1.5f);
        Assert.Equal(2, over);
        Assert.False(panel.gameObject.activeSelf);
    }

    [Fact]
    public void HighlightMaskSurroundsTheArrowAndLetsPressesThroughTheHole()
    {
        UICamera();
        // No GraphicRaycaster here; the raycast check is called directly.
        var root = Rect("Canvas", null, Vector2.zero, new Vector2(1280, 720), typeof(Canvas));
        var arrow = Rect("Arrow", root, new Vector2(100, 50), new Vector2(200, 100));
        // The 800x600 mask centred on the canvas and the 200x100 arrow at (100, 50) give a hole
        // from (0, 0) to (200, 100).
        var mask = Rect("Mask", root, Vector2.zero, new Vector2(800, 600), typeof(GuideHighlightMask)).GetComponent<GuideHighlightMask>();
        mask.arrow = arrow;
        Up();
        Host.Frame(1f / 30);

        // Left strip, above, right strip, below the hole (l, b, r, t) in the 800x600 panel.
        void Quads(float l, float b, float r, float t)
        {
            // Four quads of four vertices and six indices each.
            Assert.Equal(16, mask.mesh.currentVertCount);
            Assert.Equal(24, mask.mesh.currentIndexCount);
            Assert.Equal(MinMax(-400, -300, l, 300), Bounds(mask.mesh, 0));
            Assert.Equal(MinMax(l, t, r, 300), Bounds(mask.mesh, 4));
            Assert.Equal(MinMax(r, -300, 400, 300), Bounds(mask.mesh, 8));
            Assert.Equal(MinMax(l, -300, r, b), Bounds(mask.mesh, 12));
        }
        Quads(0, 0, 200, 100);

        // After Clear, a frame with nothing changed leaves the mesh empty, so it is rebuilt only
        // when the arrow changes.
        mask.mesh.Clear();
        Host.Frame(1f / 30);
        Assert.Equal(0, mask.mesh.currentVertCount);
        // Arrow centre (-50, -100) at the same size: hole (-150, -150) to (50, -50).
        arrow.anchoredPosition = new Vector2(-50, -100);
        Host.Frame(1f / 30);
        Quads(-150, -150, 50, -50);
        // 100x300 around the same centre: hole (-100, -250) to (0, 50).
        arrow.sizeDelta = new Vector2(100, 300);
        Host.Frame(1f / 30);
        Quads(-100, -250, 0, 50);

        // (-60, -90) is inside the hole, so the raycast is refused and the press goes through;
        // (100, 50) is outside and caught; AllMask catches both.
        Assert.False(mask.IsRaycastLocationValid(Screen0(-60, -90), uiCam));
        Assert.True(mask.IsRaycastLocationValid(Screen0(100, 50), uiCam));
        mask.AllMask = true;
        Assert.True(mask.IsRaycastLocationValid(Screen0(-60, -90), uiCam));
    }

    /// <summary>
    /// Turns edges (left, bottom, right, top) into a Rect, in the argument order Quads uses.
    /// </summary>
    static Rect MinMax(float l, float b, float r, float t) { return new Rect(l, b, r - l, t - b); }

    /// <summary>
    /// Bounding rect of the four vertices starting at first, so vertex order and winding within a
    /// quad do not affect the comparison.
    /// </summary>
    static Rect Bounds(VertexHelper vh, int first)
    {
        UIVertex v = new UIVertex();
        vh.PopulateUIVertex(ref v, first);
        float x0 = v.position.x, x1 = x0, y0 = v.position.y, y1 = y0;
        for (int i = first + 1; i < first + 4; i++)
        {
            vh.PopulateUIVertex(ref v, i);
            x0 = Mathf.Min(x0, v.position.x); x1 = Mathf.Max(x1, v.position.x);
            y0 = Mathf.Min(y0, v.position.y); y1 = Mathf.Max(y1, v.position.y);
        }
        return new Rect(x0, y0, x1 - x0, y1 - y0);
    }
}
