/*
 * Builds small Unity UI hierarchies and drives the game's UI components in several ways: calling
 * their pointer handlers directly, moving a simulated mouse, or running Lua against them. It then
 * asserts positions, clicks, logs and enable states. The helpers work as a chain: UICamera feeds
 * Canvas, List hangs a scrolling grid under that canvas, and each test hangs its own widgets
 * below. Children are switched on as they are made, but each test activates the root only after
 * wiring the component fields. Run and Host.Frame advance time, so expectations that depend on
 * tweens or delayed re-enables are checked only after them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The UI is built as a scene holds it: an orthographic "UICamera" that maps world (x, y) to screen
/// (640 + x, 360 + y), a "Canvas" with its raycaster, and a list: ScrollRect > Viewport (Mask,
/// 300x400, top pivot) > Content (grid of 140x90 cells, spacing 10, top padding 20, 2 a row) with
/// the items where the grid lays them out.
/// </summary>
public class UiTests : World
{
    /// <summary>
    /// Creates a UI object with a RectTransform plus the given components, placed by
    /// anchoredPosition and sized by sizeDelta, so every coordinate the tests use is relative to
    /// the parent's anchor point.
    /// </summary>
    static GameObject Ui(string name, Transform parent, float x, float y, float w, float h, params Type[] types)
    {
        // RectTransform is put first so go.transform can be cast to RectTransform on the next
        // line.
        GameObject go = Make(name, parent, new[] { typeof(RectTransform) }.Concat(types).ToArray());
        var rt = (RectTransform)go.transform;
        rt.anchoredPosition = new Vector2(x, y);
        rt.sizeDelta = new Vector2(w, h);
        // Only objects with a parent are switched on here; roots such as the canvas stay off until
        // the test activates them, after its fields are set.
        if (parent != null) go.SetActive(true);
        return go;
    }

    static Camera UICamera()
    {
        GameObject go = Make("UICamera", null, typeof(Camera));
        var cam = go.GetComponent<Camera>();
        cam.orthographic = true;
        // A half-height of 360 world units over a 720-pixel-high screen gives one unit per pixel,
        // which is what the screen-coordinate arithmetic in the tests relies on.
        cam.orthographicSize = 360f;
        // Placed at z = -100 so the canvas plane at z = 0 lies in front of the camera.
        go.transform.position = new Vector3(0f, 0f, -100f);
        go.SetActive(true);
        return cam;
    }

    static Transform Canvas(Camera cam)
    {
        GameObject go = Ui("Canvas", null, 0f, 0f, 1280f, 720f, typeof(Canvas), typeof(GraphicRaycaster), typeof(CanvasScaler));
        go.GetComponent<Canvas>().worldCamera = cam;
        return go.transform;
    }

    /// <summary>
    /// Builds a 300x400 scroll list of items buttons, each of which appends its own name to clicks
    /// when clicked.
    /// </summary>
    static ScrollRect List(Transform canvas, int items, List<string> clicks)
    {
        var sr = Ui("List", canvas, 0f, 0f, 300f, 400f, typeof(ScrollRect)).GetComponent<ScrollRect>();
        // The viewport sits at y = 200 with a top pivot, so its top edge is the list's top edge
        // and content hangs downward from there.
        GameObject view = Ui("Viewport", sr.transform, 0f, 200f, 300f, 400f, typeof(Image), typeof(Mask));
        ((RectTransform)view.transform).pivot = new Vector2(0.5f, 1f);
        // Content height is top padding plus one 100-unit row pitch per pair of items, minus the
        // trailing spacing; for 20 items it is 20 + 100 * 10 - 10 = 1010, so the content can
        // scroll 1010 - 400 = 610 past the viewport.
        GameObject content = Ui("Content", view.transform, 0f, 0f, 300f, 20f + 100f * ((items + 1) / 2) - 10f, typeof(GridLayoutGroup));
        ((RectTransform)content.transform).pivot = new Vector2(0.5f, 1f);
        var grid = content.GetComponent<GridLayoutGroup>();
        grid.cellSize = new Vector2(140f, 90f);
        grid.spacing = new Vector2(10f, 10f);
        grid.padding.top = 20;
        grid.constraintCount = 2;
        for (int i = 0; i < items; i++)
        {
            // Positions repeat the grid layout: columns at x = -75 and 75, rows at y = -65 - 100 *
            // row, where 65 is the 20 padding plus half the 90 cell height. Item3, for example,
            // lands at (75, -165).
            var b = Ui("Item" + i, content.transform, -75f + 150f * (i % 2), -65f - 100f * (i / 2), 140f, 90f, typeof(Image), typeof(Button)).GetComponent<Button>();
            // The lambda reads b.name when the click fires, so it logs the object name "Item" + i.
            b.onClick.AddListener(() => clicks.Add(b.name));
        }
        sr.content = (RectTransform)content.transform;
        sr.viewport = (RectTransform)view.transform;
        return sr;
    }

    /// <summary>
    /// Compares vectors within 0.001 so float round-off from screen-to-local conversions does not
    /// fail the test.
    /// </summary>
    static void Near(Vector2 expected, Vector2 actual) { Assert.True((expected - actual).magnitude < 1e-3f, expected + " != " + actual); }

    /// <summary>
    /// Builds a pointer event at a screen position; pressEventCamera is left null unless a test
    /// needs a camera for the conversion.
    /// </summary>
    static PointerEventData At(float x, float y, Camera cam = null) { return new PointerEventData { position = new Vector2(x, y), pressEventCamera = cam }; }

    [Fact]
    public void DragListsClampTheContentAndForwardClicks()
    {
        Camera cam = UICamera();
        Transform canvas = Canvas(cam);
        var clicks = new List<string>();
        ScrollRect sr = List(canvas, 20, clicks);
        GameObject drag = Ui("Drag", sr.transform, 0f, 0f, 100f, 100f, typeof(Image), typeof(DragPanelCtrl));
        Ui("SnapBase", drag.transform, 0f, 35f, 10f, 10f);
        var dragButton = sr.content.GetChild(0).gameObject.AddComponent<DragButton>();
        canvas.gameObject.SetActive(true);
        Run(0.1f);
        var panel = drag.GetComponent<DragPanelCtrl>();
        // Once the drag panel has started, the test expects it to have turned off the ScrollRect
        // and the dragged item's Button, leaving scrolling and clicking to the panel and
        // DragButton.
        Assert.False(sr.enabled);
        Assert.Equal(4, panel.m_nColumnMaxCnt);
        // 610 is the content's scroll range worked out in List: 1010 content height minus the 400
        // viewport.
        Assert.Equal(610f, panel.m_fMaxY, 3);
        Assert.Equal(610f, dragButton.m_fMaxY, 3);
        Assert.False(dragButton.GetComponent<Button>().enabled);

        // A 700-unit upward drag is clamped to the 610 maximum; the following -1000 drag is
        // clamped to 0 at the bottom.
        panel.OnDrag(new PointerEventData { delta = new Vector2(0f, 700f) });
        Assert.Equal(610f, sr.content.localPosition.y, 3);
        dragButton.OnDrag(new PointerEventData { delta = new Vector2(0f, -1000f) });
        Assert.Equal(0f, sr.content.localPosition.y, 3);

        GameObject item7 = sr.content.GetChild(7).gameObject;
        // A click that arrives while dragging is ignored; only the second, non-dragging click on
        // Item7 is forwarded.
        panel.OnPointerClick(new PointerEventData { pointerEnter = item7, dragging = true });
        panel.OnPointerClick(new PointerEventData { pointerEnter = item7 });
        // DragButton sits on Item0, so its non-dragging click logs "Item0".
        dragButton.OnPointerClick(new PointerEventData { dragging = true });
        dragButton.OnPointerClick(new PointerEventData());
        // With m_bButtonPlus set, the panel picks the item by screen position instead of by
        // pointerEnter.
        panel.m_bButtonPlus = true;
        panel.OnPointerClick(new PointerEventData { position = new Vector2(720f, 398f), dragging = true });
        // Screen (720, 398) is world (80, 38), inside Item3, which spans x 5..145 and y -10..80 at
        // world centre (75, 35) when the content is at 0.
        panel.OnPointerClick(At(640f + 80f, 360f + 35f + 3f));
        // Screen (640, 395) is world (0, 35), the gap between the two columns at the row height of
        // Item3; the test expects this click to go to Item3 as well.
        panel.OnPointerClick(At(640f, 360f + 35f));
        Assert.Equal(new[] { "Item7", "Item0", "Item3", "Item3" }, clicks);
        // The test expects the drag panel to have resized itself to the list's 300x400.
        Assert.Equal(new Vector2(300f, 400f), ((RectTransform)drag.transform).sizeDelta);

        // With auto-scroll on, releasing a drag selects the item nearest the snap point, and the
        // content eases to that item's row.
        panel.m_bAutoScroll = true;
        panel.OnPointerDown(At(640f, 360f, cam));
        panel.OnDrag(new PointerEventData { delta = new Vector2(0f, 100f) });
        panel.OnEndDrag(At(640f, 460f, cam));
        // Item5 is in row 2, so the content ends at 200 = 2 rows * 100 pitch, which puts row 2
        // where row 0 starts.
        Assert.Equal("Item5", panel.m_rtCloseItem.name);
        Run(0.2f);
        Assert.Equal(200f, sr.content.localPosition.y, 3);
    }

    [Fact]
    public void ScrollRectContentPostionCtlMeasuresTheGridAndSlidesWithTheRaycasterOff()
    {
        Transform canvas = Canvas(UICamera());
        ScrollRect sr = List(canvas, 20, new List<string>());
        canvas.gameObject.SetActive(true);
        LuaScriptMgr lua = Lua();
        lua["ctl"] = sr.gameObject.AddComponent<ScrollRectContentPostionCtl>();
        // Lua calls use colon syntax on the component; MoveContent(2) picks an entry of m_faPosiY,
        // set just before it.
        object[] r = lua.DoString(@"
            ctl:init()
            ctl.m_faPosiY = { 0, -150, -300 }
            ctl:MoveContent(2)
            return ctl.mGridMaxPosY, ctl.mCellDy, ctl.mC_sY");
        // 610 is the 1010 - 400 scroll range and 100 is the 90 cell plus 10 spacing; Lua numbers
        // come back as doubles.
        Assert.Equal(new object[] { 610.0, 155.0, 100.0 }, r);
        Assert.Equal(0f, sr.content.localPosition.y, 3);
        var raycaster = canvas.GetComponent<GraphicRaycaster>();
        // One frame into the slide, the canvas raycaster is expected to be off so that clicks
        // cannot land mid-move; it comes back once the slide finishes.
        Host.Frame(1f / 30f);
        Assert.False(raycaster.enabled);
        Run(0.3f);
        Assert.True(raycaster.enabled);
        // After 0.3 s the content is expected at x = -300 while y stays at 0.
        Assert.Equal(-300f, sr.content.localPosition.x, 3);
    }

    [Fact]
    public void ButtomPageCtrlSpacesPagesEvenly()
    {
        Transform canvas = Canvas(UICamera());
        // Width 0 here is irrelevant: the layout width the test expects comes from the DoMaskCtrl
        // end size of 300x40.
        GameObject pages = Ui("Pages", canvas, 0f, 0f, 0f, 40f, typeof(GridLayoutGroup), typeof(DoMaskCtrl), typeof(ButtomPageCtrl));
        pages.GetComponent<GridLayoutGroup>().cellSize = new Vector2(40f, 30f);
        pages.GetComponent<DoMaskCtrl>().m_dmsForWard.m_vec2End = new Vector2(300f, 40f);
        for (int i = 0; i < 5; i++) Ui("Page" + i, pages.transform, 0f, 0f, 40f, 30f, typeof(Image));
        canvas.gameObject.SetActive(true);
        var ctrl = pages.GetComponent<ButtomPageCtrl>();

        // Three 40-wide pages in 300 leave 180, split into four equal gaps of 45, used for both
        // the left padding and the spacing. Top padding is (40 - 30) / 2 = 5.
        ctrl.SetPageCount(3, true);
        var grid = pages.GetComponent<GridLayoutGroup>();
        Assert.Equal(45, grid.padding.left);
        Assert.Equal(5, grid.padding.top);
        Assert.Equal(new Vector2(45f, 0f), grid.spacing);
        // Pages beyond the requested count are taken out of the grid.
        Assert.Equal(new[] { "Page0", "Page1", "Page2" }, pages.transform.Cast<Transform>().Select(t => t.name));
        Assert.True(pages.transform.GetChild(2).gameObject.activeSelf && pages.transform.GetChild(2).GetComponent<Image>().enabled);
        // Page4 is looked up directly under the canvas: the removed pages are expected to be moved
        // there and deactivated.
        Assert.False(canvas.Find("Page4").gameObject.activeSelf);

        // Only five page objects exist, so asking for six is expected to log a warning and throw.
        Assert.Throws<Exception>(() => ctrl.SetPageCount(6, true));
        Assert.Contains("Warning: pageNum   6", Host.Logs);
    }

    [Fact]
    public void GridLayoutGroupCtrlTogglesTheGrid()
    {
        GameObject go = Ui("Grid", null, 0f, 0f, 300f, 100f, typeof(GridLayoutGroup), typeof(GridLayoutGroupCtrl));
        go.SetActive(true);
        LuaScriptMgr lua = Lua();
        lua["ctl"] = go.GetComponent<GridLayoutGroupCtrl>();
        // ctl.Self is expected to be the object's own GridLayoutGroup, which SetGridLayoutGroup
        // switches on or off.
        object[] r = lua.DoString("ctl:SetGridLayoutGroup(false) return ctl.Self");
        Assert.Same(go.GetComponent<GridLayoutGroup>(), r[0]);
        Assert.False(go.GetComponent<GridLayoutGroup>().enabled);
        lua.DoString("ctl:SetGridLayoutGroup(true)");
        Assert.True(go.GetComponent<GridLayoutGroup>().enabled);
    }

    [Fact]
    public void FixPanelClicksTheNearestUnlockedLevelOrReportsTheLock()
    {
        Camera cam = UICamera();
        Transform canvas = Canvas(cam);
        GameObject fix = Ui("Fix", canvas, 0f, 0f, 1280f, 720f, typeof(FixPanelCtrl));
        Transform root = Ui("Chapters", fix.transform, 0f, 0f, 1280f, 720f).transform;
        // Panel3 is shifted 100 right, so Level12 ends up at world x = -100 and Level13 at world x
        // = 300.
        Transform chapter = Ui("Panel3", root, 100f, 0f, 1280f, 720f).transform;
        var clicks = new List<string>();
        foreach (int level in new[] { 12, 13 })
        {
            Transform lv = Ui("Level" + level, chapter, level == 12 ? -200f : 200f, 0f, 100f, 100f).transform;
            var b = Ui("Btn", lv, 0f, 0f, 80f, 80f, typeof(Image), typeof(Button)).GetComponent<Button>();
            b.onClick.AddListener(() => clicks.Add(lv.name));
            // Level13 carries an active Lock child, marking it as locked; Level12's Lock is
            // inactive.
            Ui("Lock", lv, 0f, 0f, 80f, 80f).SetActive(level == 13);
        }
        var ctrl = fix.GetComponent<FixPanelCtrl>();
        ctrl.m_tButtonRoot = root;
        string error = null;
        // ErrorMessage is called for a locked level; this handler records the chapter and level
        // strings the control parsed.
        ctrl.ErrorMessage = () => error = ctrl.m_strCharter + "-" + ctrl.m_strLevel;
        canvas.gameObject.SetActive(true);

        // World (100, 200) is far from both levels, so nothing is picked and an error is logged.
        ctrl.OnPointerDown(At(640f + 100f, 360f + 200f));
        Assert.Contains("Error: Click Null", Host.Logs);
        // World (330, -40) is nearest Level13, which is locked, so no click happens and the error
        // reports "3-13".
        ctrl.OnPointerDown(At(640f + 330f, 360f - 40f));
        Assert.Equal("3-13", error);
        Assert.Empty(clicks);
        // World (-90, 45) lies outside Level12's 80x80 button, which spans y -40..40, but Level12
        // is the nearest unlocked level, so it is clicked and the panel closes.
        ctrl.OnPointerDown(At(640f - 90f, 360f + 45f));
        Assert.Equal(new[] { "Level12" }, clicks);
        Assert.False(fix.activeSelf);
    }

    /// <summary>
    /// Creates an 80x40 button that logs its own name when clicked.
    /// </summary>
    static Button Btn(string name, Transform parent, List<string> log)
    {
        var b = Ui(name, parent, 0f, 0f, 80f, 40f, typeof(Image), typeof(Button)).GetComponent<Button>();
        b.onClick.AddListener(() => log.Add(name));
        return b;
    }

    [Fact]
    public void ButtonsLockClicksPressInTurnAndRaiseDownUp()
    {
        Transform canvas = Canvas(UICamera());
        var log = new List<string>();
        Button source = Btn("Source", canvas, log), target = Btn("Target", canvas, log);
        // Target starts inactive, so ButtonTest cannot find it by name until it is switched on.
        target.gameObject.SetActive(false);
        GameObject ctl = Ui("Ctl", canvas, 0f, 0f, 10f, 10f, typeof(ButtonManager), typeof(ButtonTest), typeof(SkillDesButton));
        var test = ctl.GetComponent<ButtonTest>();
        test.m_btnSource = source;
        test.m_strTarget = "Target";
        var skill = ctl.GetComponent<SkillDesButton>();
        skill.OnPointerDownEvent = new UnityEvent();
        skill.OnPointerUpEvent = new UnityEvent();
        skill.OnPointerDownEvent.AddListener(() => log.Add("down"));
        skill.OnPointerUpEvent.AddListener(() => log.Add("up"));
        canvas.gameObject.SetActive(true);
        Run(0.1f);
        // With no target found, ButtonClick presses only the source.
        Assert.Null(test.m_btnTarget);
        test.ButtonClick();
        Assert.Equal(new[] { "Source" }, log);
        log.Clear();
        target.gameObject.SetActive(true);
        Run(0.1f);
        Assert.Same(target, test.m_btnTarget);

        test.ButtonClick();
        Assert.Equal(new[] { "Source", "Target" }, log);
        // ChangeButtonState locks input: the canvas raycaster goes off and comes back between 0.4
        // s and 0.6 s later.
        ctl.GetComponent<ButtonManager>().ChangeButtonState(source.transform);
        log.Clear();
        test.ButtonClick();
        Assert.Equal(new[] { "Source" }, log);
        var raycaster = canvas.GetComponent<GraphicRaycaster>();
        Assert.False(raycaster.enabled);
        Run(0.4f);
        Assert.False(raycaster.enabled);
        Run(0.2f);
        Assert.True(raycaster.enabled);

        log.Clear();
        // SkillDesButton forwards pointer down and up to its UnityEvents in that order.
        skill.OnPointerDown(At(0f, 0f));
        skill.OnPointerUp(At(0f, 0f));
        Assert.Equal(new[] { "down", "up" }, log);
    }

    [Fact]
    public void InputCtrlFlagsEmptyLengthIllegalAndFirstDigitErrors()
    {
        GameObject go = Ui("Phone", null, 0f, 0f, 200f, 40f, typeof(InputField), typeof(InputCtrl));
        go.SetActive(true);
        Run(0.05f);
        var ctrl = go.GetComponent<InputCtrl>();
        Func<string, string> judge = text =>
        {
            go.GetComponent<InputField>().text = text;
            ctrl.Judgement();
            return "" + (ctrl.m_bEmptyErr ? "E" : "") + (ctrl.m_bLenErr ? "L" : "") + (ctrl.m_bInputErr ? "I" : "") + (ctrl.m_bInputErrFirst ? "F" : "");
        };
        Assert.Equal("E", judge(""));
        // Ten digits starting with 1 pass every check; five digits fail only the length check.
        Assert.Equal("", judge("1234567890"));
        Assert.Equal("L", judge("12345"));
        Assert.Equal("F", judge("2234567890"));
        // A space counts as illegal input and also logs an error.
        Assert.Equal("I", judge("12345 7890"));
        Assert.Contains("Error: 非法输入", Host.Logs);
        // A single non-digit character trips length, illegal and first-digit at once, but not
        // empty.
        Assert.Equal("LIF", judge("é"));
    }

    [Fact]
    public void SmallWidgetsSizeAndPlaceThemselves()
    {
        Transform canvas = Canvas(UICamera());
        GameObject bar = Ui("Bar", canvas, 0f, 0f, 300f, 20f, typeof(Slider));
        bar.GetComponent<Slider>().value = 1f;
        // PointCtrl follows the slider's fill end: x = 300 width * value + 5 offset, and y keeps
        // its 7.
        GameObject point = Ui("Point", canvas, 0f, 7f, 10f, 10f, typeof(Image), typeof(PointCtrl));
        point.GetComponent<PointCtrl>().m_rtTarget = (RectTransform)bar.transform;
        point.GetComponent<PointCtrl>().m_vec2Offset = new Vector2(5f, 0f);
        GameObject panel = Ui("Protocol", canvas, 0f, 0f, 400f, 100f, typeof(ProtocolPanelCtrl));
        var text = Ui("Text", panel.transform, 0f, 0f, 100f, 10f, typeof(Text)).GetComponent<Text>();
        text.fontSize = 15;
        text.text = new string('a', 30);
        panel.GetComponent<ProtocolPanelCtrl>().m_rtContent = (RectTransform)panel.transform;
        panel.GetComponent<ProtocolPanelCtrl>().m_tMainText = text;
        canvas.gameObject.AddComponent<ScreenSize>();
        Transform arrow = Ui("Arrow", canvas, 320f, -180f, 10f, 10f).transform;
        GameObject mask = Ui("Mask", canvas, 0f, 0f, 1280f, 720f, typeof(Image), typeof(UiMaskOffset));
        mask.GetComponent<Image>().material = new Material(Shader.Find("UI/Mask"));
        mask.GetComponent<UiMaskOffset>().arrow = (RectTransform)arrow;
        canvas.gameObject.SetActive(true);
        Run(0.05f);

        // At value 1 the point is at 300 * 1 + 5 = 305, and its image is expected hidden until the
        // value drops below full.
        Assert.Equal(new Vector2(305f, 7f), ((RectTransform)point.transform).anchoredPosition);
        Assert.False(point.GetComponent<Image>().enabled);
        bar.GetComponent<Slider>().value = 0.5f;
        point.GetComponent<PointCtrl>().ChangePosition();
        Assert.True(point.GetComponent<Image>().enabled);
        // The protocol panel keeps its 400 width and takes a height of 45 for the 30-character
        // text at font size 15.
        Assert.Equal(new Vector2(400f, 45f), ((RectTransform)panel.transform).sizeDelta);
        // On a 1280x720 screen ScreenSize sets the scaler to match height (1); on the 1024x768
        // screen below it matches width (0).
        Assert.Equal(1f, canvas.GetComponent<CanvasScaler>().matchWidthOrHeight);
        // The mask offset mirrors the arrow against half the screen: (-320 / 640, 180 / 360) =
        // (-0.5, 0.5).
        Assert.Equal(new Vector2(-0.5f, 0.5f), mask.GetComponent<Image>().material.GetTextureOffset("_Mask"));

        Host.SetScreen(1024, 768);
        GameObject narrow = Ui("Canvas4x3", null, 0f, 0f, 1024f, 768f, typeof(CanvasScaler), typeof(ScreenSize));
        narrow.SetActive(true);
        Run(0.05f);
        Assert.Equal(0f, narrow.GetComponent<CanvasScaler>().matchWidthOrHeight);
    }

    [Fact]
    public void ScreenBtnAndDragenTextureFollowTheMouse()
    {
        Transform canvas = Canvas(UICamera());
        GameObject tap = Ui("Tap", canvas, 0f, 0f, 1280f, 720f, typeof(ScreenBtn));
        GameObject icon = Ui("Icon", tap.transform, 0f, 0f, 50f, 50f, typeof(Image));
        Ui("Bg", tap.transform, 0f, 0f, 50f, 50f);
        GameObject tex = Ui("Texture", canvas, 0f, 0f, 500f, 500f, typeof(RawImage), typeof(DragenTexture));
        var drag = tex.GetComponent<DragenTexture>();
        drag.MinX = -100f; drag.MaxX = 100f; drag.MinY = -50f; drag.MaxY = 50f;
        canvas.gameObject.SetActive(true);
        tap.GetComponent<ScreenBtn>().Init();
        Run(0.05f);

        // A press at (600, 300) is expected to move the icon behind Bg, to sibling index 1.
        Host.MousePosition(new Vector3(600f, 300f));
        Host.MouseDown();
        Host.Frame(1f / 30f);
        Assert.Equal(1, icon.transform.GetSiblingIndex());
        Host.MousePosition(new Vector3(640f, 320f));
        Host.Frame(1f / 30f);
        Host.MousePosition(new Vector3(660f, 320f));
        Host.Frame(1f / 30f);
        // From the press at (600, 300) the mouse moves by (60, 20), and the texture ends at (30,
        // 10).
        Assert.Equal(new Vector3(30f, 10f, 0f), tex.transform.localPosition);
        Host.MouseUp();
        Host.Frame(1f / 30f);
        Assert.True(icon.activeSelf);
        // On release the icon is placed at the release point relative to the screen centre: (660 -
        // 640, 320 - 360) = (20, -40).
        Near(new Vector2(20f, -40f), ((RectTransform)icon.transform).anchoredPosition);
        Run(1f);
        float x = tex.transform.localPosition.x;
        // After release the texture keeps drifting in x up to its MaxX of 100; y stays at 10.
        Assert.InRange(x, 98.5f, 100f);
        Run(0.5f);
        Assert.Equal(new Vector3(x, 10f, 0f), tex.transform.localPosition);

        // A press and release far apart counts as a drag, so the icon is expected to stay where it
        // was.
        Host.MousePosition(new Vector3(100f, 100f));
        Host.MouseDown();
        Host.Frame(1f / 30f);
        Host.MousePosition(new Vector3(300f, 100f));
        Host.MouseUp();
        Host.Frame(1f / 30f);
        Near(new Vector2(20f, -40f), ((RectTransform)icon.transform).anchoredPosition);
    }

    [Fact]
    public void BatchReplaceSwapsNamedChildrenAndUITestLogsShow()
    {
        // The prefab has no parent and is never activated, so the clone it yields is expected to
        // log as inactive.
        GameObject prefab = Make("CoinFx", null);
        GameObject root = Ui("Root", null, 0f, 0f, 100f, 100f, typeof(BatchReplace), typeof(UITest));
        Transform panel = Ui("Panel", root.transform, 0f, 0f, 100f, 100f).transform;
        GameObject coin = Ui("Coin", panel, 0f, 0f, 10f, 10f, typeof(Image));
        Ui("Shine", coin.transform, 0f, 0f, 10f, 10f);
        GameObject glow = Ui("Glow", coin.transform, 0f, 0f, 10f, 10f);
        GameObject other = Ui("Gem", panel, 0f, 0f, 10f, 10f, typeof(Image));
        Ui("Shine", other.transform, 0f, 0f, 10f, 10f).SetActive(false);
        root.GetComponent<BatchReplace>().mReplaceItems = new[] { new ReplaceItem { name = "Coin", prefabe = prefab } };
        root.SetActive(true);

        // Each child named "Coin" loses its Image and all its children, which are replaced by a
        // single clone of the prefab; Gem is untouched.
        root.GetComponent<BatchReplace>().RelaceAll();
        Assert.Null(coin.GetComponent<Image>());
        Assert.Equal(1, coin.transform.childCount);
        Assert.Equal("CoinFx", coin.transform.GetChild(0).name);
        Assert.NotSame(prefab, coin.transform.GetChild(0).gameObject);
        // Glow has been destroyed; Unity's overloaded == reports destroyed objects as null.
        Assert.True(glow == null);
        Assert.NotNull(other.GetComponent<Image>());

        panel.name = "show";
        root.GetComponent<UITest>().BtnFcn();
        // With the panel named "show", BtnFcn logs every descendant of the panel and appends the
        // activeSelf tag for inactive ones.
        Assert.Equal(new[] { "Error: Coin", "Error: CoinFx        __activeSelf__      False", "Error: Gem", "Error: Shine        __activeSelf__      False" }, Host.Logs);
    }

    [Fact]
    public void BlurEffectCtrlCapturesTheNextFrameIntoItsImage()
    {
        Camera cam = UICamera();
        // The blur starts disabled; the control is expected to enable it for one frame to capture
        // the screen.
        var blur = cam.gameObject.AddComponent<BlurEffect>();
        blur.blurShader = Shader.Find("Hidden/Blur");
        blur.color = new Color(0.5f, 0.5f, 0.5f, 1f);
        blur.enabled = false;
        Transform canvas = Canvas(cam);
        GameObject bg = Ui("Background", canvas, 0f, 0f, 1280f, 720f, typeof(BlurEffectCtrl));
        canvas.gameObject.SetActive(true);
        var image = bg.GetComponent<RawImage>();
        Assert.False(image.enabled);
        // The first frame enables the blur; the second hands its result to the RawImage, disables
        // it again and clears the static BlurEffect.rawImage.
        Host.Frame(1f / 30f);
        Assert.True(blur.enabled);
        Assert.Null(image.texture);
        Host.Frame(1f / 30f);
        Assert.True(image.enabled);
        Assert.False(blur.enabled);
        Assert.Null(BlurEffect.rawImage);
        Assert.Equal(blur.color, image.color);

        var final = (RenderTexture)image.texture;
        // The final texture is a quarter of the 1280x720 screen in each dimension.
        Assert.Equal(320, final.width);
        Assert.Equal(180, final.height);
        Assert.False(final.released);
        var passes = new List<RenderTexture> { final };
        while (passes[0].blitSource is RenderTexture src && src.blitSource != null) passes.Insert(0, src);
        Assert.Equal(4, passes.Count);
        Assert.Equal(1280, passes[0].blitSource.width);
        Assert.Equal(new Vector2(-1f, -1f), passes[0].blitOffsets[0]);
        Assert.Equal(-0.5f, passes[1].blitOffsets[0].x, 4);
        Assert.Equal(-0.5f + 2f * 1.1f / 3f, passes[3].blitOffsets[0].x, 4);
        // Intermediate passes are expected to be released; only the texture shown stays live.
        Assert.True(passes.Take(3).All(p => p.released));

        Host.Frame(1f / 30f);
        Assert.Same(final, image.texture);
        // Re-enabling the background captures a new texture and releases the old one; destroying
        // it releases the current one.
        bg.SetActive(false);
        bg.SetActive(true);
        Run(0.1f);
        Assert.True(final.released);
        var second = (RenderTexture)image.texture;
        Assert.False(second.released);
        UnityEngine.Object.Destroy(bg);
        Host.Frame(1f / 30f);
        Assert.True(second.released);
    }

    [Fact]
    public void MVPlaysTheIntroMovieAtStart()
    {
        GameObject go = Make("MV", null, typeof(MV));
        go.SetActive(true);
        // Nothing is played on activation; the movie starts once the first frame runs.
        Assert.Empty(Host.Movies);
        Run(0.05f);
        Assert.Equal(new[] { "lua/mv.mp4" }, Host.Movies);
    }
}
