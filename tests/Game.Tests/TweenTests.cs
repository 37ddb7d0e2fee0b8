/*
 * Drives the UI tween components and the DOTween engine frame by frame: each test builds objects
 * with Make or Ui, fills the setting objects, activates them, then advances time with Run or
 * Host.Frame and checks positions, colors, scales, text and listener counts. Most settings use
 * Lin, a linear curve, so the expected value at a checkpoint is the elapsed fraction of the
 * duration times the distance, with Near and ranges allowing for frame rounding. The later tests
 * use DOTween directly to pin down delay, callback, loop, pause, time-scale and kill behaviour.
 */
using System.Collections.Generic;
using DG.Tweening;
using MyNameSpace;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

public class TweenTests : World
{
    /// <summary>
    /// Built anew on each access, rising from 0 to 1 over time 0 to 1, so eased progress equals
    /// elapsed progress.
    /// </summary>
    static AnimationCurve Lin { get { return AnimationCurve.Linear(0f, 0f, 1f, 1f); } }

    static T Ui<T>(string name, Transform parent = null, params System.Type[] more) where T : Component
    {
        // RectTransform goes on first and T last, after any extra components such as the
        // CanvasGroup, Image or Text that T drives.
        var types = new List<System.Type> { typeof(RectTransform) };
        types.AddRange(more);
        types.Add(typeof(T));
        return Make(name, parent, types.ToArray()).GetComponent<T>();
    }

    /// <summary>
    /// Inclusive range check; the default 0.01 tolerance absorbs float rounding.
    /// </summary>
    static void Near(float expected, float actual, float tolerance = 0.01f) { Assert.InRange(actual, expected - tolerance, expected + tolerance); }

    [Fact]
    public void AnchorMovesSlideAfterTheDelayReportAndJump()
    {
        var ctrl = Ui<DoAnchorMoveCtrl>("Panel");
        var rt = (RectTransform)ctrl.transform;
        // The forward curve is keyed from time 0 to 2, yet the checks below expect straight-line
        // motion over the 1 s duration.
        ctrl.m_dmsForward = new DoAnchorMoveSetting { m_fDuration = 1f, m_fDelay = 0.5f, m_vec2End = new Vector2(100, 50), m_easeSelf = AnimationCurve.Linear(0f, 0f, 2f, 1f), onComplete = new UnityEvent() };
        ctrl.m_dmsBack = new DoAnchorMoveSetting { m_fDuration = 0.5f, m_vec2End = new Vector2(-20, 0), m_easeSelf = Lin, onComplete = new UnityEvent() };
        // The controller reports Other until activated and Init once active.
        Assert.Equal(State.Other, ctrl.StateSelf);
        ctrl.gameObject.SetActive(true);
        Assert.Equal(State.Init, ctrl.StateSelf);
        int done = 0;
        ctrl.m_dmsForward.onComplete.AddListener(() => done++);
        ctrl.PlayForWard();
        Run(0.45f);
        // At 0.45 s the 0.5 s delay is still running, so the panel has not moved.
        Assert.Equal(Vector2.zero, rt.anchoredPosition);
        Run(0.55f);
        // 1600/30 is 100 × 16/30: the checks expect 16/30 s of linear progress past the delay,
        // giving x ≈ 53.3 and y ≈ 26.7.
        Near(1600f / 30f, rt.anchoredPosition.x);
        Near(800f / 30f, rt.anchoredPosition.y);
        Assert.Equal(0, done);
        Run(0.6f);
        Assert.Equal(new Vector2(100, 50), rt.anchoredPosition);
        Assert.Equal(1, done);
        // Finishing fires onComplete once and leaves the state Over; PlayBack sets Init again at
        // once.
        Assert.Equal(State.Over, ctrl.StateSelf);
        ctrl.PlayBack();
        Assert.Equal(State.Init, ctrl.StateSelf);
        Run(0.6f);
        Assert.Equal(new Vector2(-20, 0), rt.anchoredPosition);
        // SetEndStage jumps to the forward end and SetInitStage to the back end (-20, 0), not to
        // the panel's original zero position.
        ctrl.SetEndStage();
        Assert.Equal(new Vector2(100, 50), rt.anchoredPosition);
        ctrl.SetInitStage();
        Assert.Equal(new Vector2(-20, 0), rt.anchoredPosition);

        var anim = Ui<DoAnchorMoveAnimation>("Side");
        var art = (RectTransform)anim.transform;
        art.anchoredPosition = new Vector2(100, 30);
        anim.m_fHorizontalOffset = -400f;
        anim.m_dmsForward = new DoAnchorMoveSetting { m_fDuration = 0.5f, m_easeSelf = Lin, onComplete = new UnityEvent() };
        anim.m_dmsBack = new DoAnchorMoveSetting { m_fDuration = 0.5f, m_easeSelf = Lin };
        int over = 0;
        anim.m_dmsForward.onComplete.AddListener(() => over++);
        anim.gameObject.SetActive(true);
        anim.PlayForWard();
        Run(0.6f);
        // This variant moves relative to where it starts: 100 + (-400) = -300 on x with y kept at
        // 30, and playing back returns to the recorded (100, 30).
        Assert.Equal(new Vector2(-300, 30), art.anchoredPosition);
        Assert.Equal(1, over);
        anim.PlayBack();
        Run(0.6f);
        Assert.Equal(new Vector2(100, 30), art.anchoredPosition);
        anim.SetEndStage();
        Assert.Equal(new Vector2(-300, 30), art.anchoredPosition);
        anim.SetInitStage();
        Assert.Equal(new Vector2(100, 30), art.anchoredPosition);
    }

    [Fact]
    public void ColorMaskAndScaleTweensPlayBothWays()
    {
        var group = Ui<DoColorCtrl>("Group", null, typeof(CanvasGroup));
        // With m_dcsAll on a CanvasGroup object the alpha is tweened: the 0.2 alpha of the forward
        // target color ends up as the group's alpha.
        group.m_dcsAll = true;
        group.m_dcsForWard = new DoColorSetting { m_fDuration = 0.5f, m_cTargetColor = new Color(1, 1, 1, 0.2f), m_easeSelf = Lin };
        group.m_dcsBack = new DoColorSetting { m_fDuration = 0.5f, m_fDelay = 0.2f, m_cTargetColor = Color.white, m_easeSelf = Lin };
        var raw = Ui<DoColorCtrl>("Raw", null, typeof(RawImage));
        raw.m_dcsForWard = new DoColorSetting { m_fDuration = 0.5f, m_cTargetColor = Color.red, m_easeSelf = Lin };
        raw.m_dcsBack = new DoColorSetting { m_fDuration = 0.5f, m_cTargetColor = Color.blue, m_easeSelf = Lin };
        var image = Ui<DoColorCtrl>("Image", null, typeof(Image));
        image.m_dcsForWard = new DoColorSetting { m_fDuration = 0.5f, m_cTargetColor = Color.green, m_easeSelf = Lin };
        image.m_dcsBack = new DoColorSetting { m_fDuration = 0.5f, m_cTargetColor = Color.black, m_easeSelf = Lin };
        var mask = Ui<DoMaskCtrl>("Mask");
        mask.GetComponent<RectTransform>().sizeDelta = new Vector2(10, 40);
        // The mask widens sizeDelta from 10 to 200 after a 0.3 s delay; ForWardStart fires once
        // the resize begins, NextForWard and NextBack when each direction ends.
        mask.m_dmsForWard = new DoMaskSetting { m_fDoMaskDuration = 0.5f, m_fDoMaskDelay = 0.3f, m_vec2End = new Vector2(200, 40) };
        mask.m_dmsBack = new DoMaskSetting { m_fDoMaskDuration = 0.5f, m_vec2End = new Vector2(10, 40) };
        var events = new List<string>();
        mask.ForWardStart = new UnityEvent(); mask.ForWardStart.AddListener(() => events.Add("start"));
        mask.NextForWard = new UnityEvent(); mask.NextForWard.AddListener(() => events.Add("forward"));
        mask.NextBack = new UnityEvent(); mask.NextBack.AddListener(() => events.Add("back"));
        var scale = Ui<DoScaleCtrl>("Scale");
        scale.m_dmsForward = new DoScaleSetting { m_fDuration = 0.5f, m_vec3End = new Vector3(1, 2, 1), m_easeSelf = Lin };
        scale.m_dmsBack = new DoScaleSetting { m_fDuration = 0.5f, m_vec3End = Vector3.zero, m_easeSelf = Lin };
        int forward = 0;
        scale.OnForward = () => forward++;
        foreach (Component c in new Component[] { group, raw, image, mask, scale }) c.gameObject.SetActive(true);

        group.PlayForward(); raw.PlayForward(); image.PlayForward(); mask.PlayForward(); scale.PlayForward();
        Run(0.2f);
        Assert.Empty(events);
        Run(0.2f);
        Assert.Equal(new[] { "start" }, events);
        Near(10f + 190f * 0.36f, mask.GetComponent<RectTransform>().sizeDelta.x);
        Assert.Equal(0, forward);
        Run(0.5f);
        Near(0.2f, group.GetComponent<CanvasGroup>().alpha);
        Assert.Equal(Color.red, raw.GetComponent<RawImage>().color);
        Assert.Equal(Color.green, image.GetComponent<Image>().color);
        Assert.Equal(new Vector2(200, 40), mask.GetComponent<RectTransform>().sizeDelta);
        Assert.Equal(new[] { "start", "forward" }, events);
        Assert.Equal(new Vector3(1, 2, 1), scale.transform.localScale);
        Assert.Equal(1, forward);

        group.PlayBack(); raw.PlayBack(); image.PlayBack(); mask.PlayBack(); scale.PlayBack();
        Run(0.4f);
        // The back color has a 0.2 s delay, so at 0.4 s it has run 0.2 of 0.5 s: 0.2 + 0.8 × 0.4 =
        // 0.52, with a wide tolerance for frame rounding.
        Near(0.2f + 0.8f * 0.2f / 0.5f, group.GetComponent<CanvasGroup>().alpha, 0.06f);
        Run(0.4f);
        Assert.Equal(1f, group.GetComponent<CanvasGroup>().alpha);
        Assert.Equal(Color.blue, raw.GetComponent<RawImage>().color);
        Assert.Equal(Color.black, image.GetComponent<Image>().color);
        Assert.Equal(new Vector2(10, 40), mask.GetComponent<RectTransform>().sizeDelta);
        Assert.Equal(new[] { "start", "forward", "back" }, events);
        Assert.Equal(Vector3.zero, scale.transform.localScale);
        // OnForward counts only forward completions; it is still 1 after the back tweens finish.
        Assert.Equal(1, forward);

        var fresh = Ui<DoColorCtrl>("Fresh", null, typeof(RawImage));
        var fr = fresh.GetComponent<RawImage>();
        // This forward setting has no duration or ease; here it is only reached through
        // SetEndStage, which applies green at once.
        fresh.m_dcsForWard = new DoColorSetting { m_cTargetColor = Color.green };
        fresh.m_dcsBack = new DoColorSetting { m_fDuration = 0.5f, m_cTargetColor = Color.blue, m_easeSelf = Lin };
        fresh.gameObject.SetActive(true);
        fresh.PlayBack();
        Run(0.6f);
        Assert.Equal(Color.blue, fr.color);
        fr.color = Color.white;
        // SetInitStage applies the back target, overwriting the white set by hand.
        fresh.SetInitStage();
        Assert.Equal(Color.blue, fr.color);
        fresh.SetEndStage();
        Assert.Equal(Color.green, fr.color);
    }

    [Fact]
    public void TextCountsUpWithItsAffixesThenReports()
    {
        var ctrl = Ui<DoTextCtrl>("Gold", null, typeof(Text));
        var label = ctrl.GetComponent<Text>();
        // The starting value is read from the label with the end flag removed, so "10万" starts the
        // count at 10.
        label.text = "10万";
        ctrl.m_strEndFlag = "万";
        ctrl.m_strPlus = "x";
        ctrl.m_strPlus2 = "!";
        ctrl.m_dtsForward = new DoTextSetting { m_nEndValue = 110, m_fDuration = 1f, m_fDelay = 0.2f, m_easeSelf = Lin };
        int over = 0;
        ctrl.OnPlayForwardOver.AddListener(() => over++);
        ctrl.gameObject.SetActive(true);
        ctrl.PlayForward();
        Assert.Equal(10, ctrl.m_dtsForward.m_nStartValue);
        Run(0.7f);
        // At 0.7 s the count is 0.5 s into its 1 s run, about 60, shown with m_strPlus before and
        // m_strPlus2 after and without the end flag; the pattern allows 50 to 69 for frame
        // rounding.
        Assert.Matches(@"^x(5\d|6\d)!$", label.text);
        // The rect width follows the label's preferred width as the text changes.
        Assert.Equal(label.preferredWidth, ctrl.GetComponent<RectTransform>().sizeDelta.x);
        Run(0.6f);
        Assert.Equal("x110!", label.text);
        Assert.Equal(1, over);
        ctrl.SetForWardEndValue(120);
        ctrl.PlayForward();
        // The second run starts from the previous end, 110, and counts to 120.
        Assert.Equal(110, ctrl.m_dtsForward.m_nStartValue);
        Run(1.3f);
        Assert.Equal("x120!", label.text);

        label.text = "7";
        ctrl.m_strPlus = "";
        ctrl.SetForWardEndValue(9);
        ctrl.PlayForward();
        Run(1.3f);
        // A plain "7" without the flag parses as 7, and the empty prefix leaves "9!"; over reaches
        // 3, one per finished forward run.
        Assert.Equal("9!", label.text);
        Assert.Equal(3, over);
        ctrl.SetPlusString();
        // SetPlusString rewrites the label as "+" and the end value, without the suffix.
        Assert.Equal("+9", label.text);
    }

    [Fact]
    public void TotalCtrlDrivesItsChildrenAndTheImageEffect()
    {
        GameObject root = Make("Window", null, typeof(RectTransform), typeof(UIAnimationTotalCtrl));
        var move = Ui<DoAnchorMoveCtrl>("Move", root.transform);
        move.m_dmsForward = new DoAnchorMoveSetting { m_fDuration = 0.5f, m_vec2End = new Vector2(0, 300), m_easeSelf = Lin, onComplete = new UnityEvent() };
        move.m_dmsBack = new DoAnchorMoveSetting { m_fDuration = 0.5f, m_vec2End = new Vector2(0, -300), m_easeSelf = Lin };
        var fade = Ui<DoColorCtrl>("Fade", root.transform, typeof(CanvasGroup));
        fade.m_dcsAll = true;
        fade.m_dcsForWard = new DoColorSetting { m_fDuration = 0.5f, m_cTargetColor = Color.white, m_easeSelf = Lin };
        fade.m_dcsBack = new DoColorSetting { m_fDuration = 0.5f, m_cTargetColor = Color.clear, m_easeSelf = Lin };
        var scale = Ui<DoScaleCtrl>("Scale", root.transform);
        scale.m_dmsForward = new DoScaleSetting { m_fDuration = 0.5f, m_vec3End = Vector3.one, m_easeSelf = Lin };
        scale.m_dmsBack = new DoScaleSetting { m_fDuration = 0.5f, m_vec3End = Vector3.zero, m_easeSelf = Lin };
        var rmove = (RectTransform)move.transform;
        var group = fade.GetComponent<CanvasGroup>();
        foreach (Transform child in root.transform) child.gameObject.SetActive(true);
        root.SetActive(true);
        var total = root.GetComponent<UIAnimationTotalCtrl>();
        // On activation the total controller found the one DoAnchorMoveCtrl child and, with no
        // ImageEffectCtrl below it, no effect controllers.
        Assert.Single(total.m_dsDoMoveArarry);
        Assert.Empty(total.m_iecCtrl);

        // SetInitStage puts every child at its back target: -300 on y, alpha 0 and scale 0.
        total.SetInitStage();
        Assert.Equal(new Vector2(0, -300), rmove.anchoredPosition);
        Assert.Equal(0f, group.alpha);
        Assert.Equal(Vector3.zero, scale.transform.localScale);
        total.StarPlay();
        Run(0.6f);
        Assert.Equal(new Vector2(0, 300), rmove.anchoredPosition);
        Assert.Equal(1f, group.alpha);
        Assert.Equal(Vector3.one, scale.transform.localScale);
        Assert.Equal(State.Over, move.StateSelf);
        total.StarPlayBack();
        Run(0.6f);
        Assert.Equal(new Vector2(0, -300), rmove.anchoredPosition);
        Assert.Equal(0f, group.alpha);
        Assert.Equal(Vector3.zero, scale.transform.localScale);
        total.SetEndStage();
        Assert.Equal(new Vector2(0, 300), rmove.anchoredPosition);
        Assert.Equal(1f, group.alpha);

        GameObject win = Make("Window2", null, typeof(RectTransform), typeof(UIAnimationTotalCtrl));
        move.transform.SetParent(win.transform, false);
        GameObject fx = Make("Effect", win.transform, typeof(RectTransform), typeof(ImageEffectCtrl));
        Make("Blur", fx.transform, typeof(ImageEffect_RadialBlur)).SetActive(true);
        Make("Shot", fx.transform, typeof(RawImage)).SetActive(true);
        var iec = fx.GetComponent<ImageEffectCtrl>();
        // The show sequence has three steps, blur 0 over 0.01 s, up to 0.6 over 0.49 s, back to 0
        // over 0.5 s, 1 s in all; disappearing is one step to 1 over 0.6 s.
        iec.m_issShow = new[] { new ImageShakeSetting { SampleDist = 0f, SampleDisTime = 0.01f, m_easeSelf = Lin }, new ImageShakeSetting { SampleDist = 0.6f, SampleDisTime = 0.49f, m_easeSelf = Lin }, new ImageShakeSetting { SampleDist = 0f, SampleDisTime = 0.5f, m_easeSelf = Lin } };
        iec.m_issDisapper = new[] { new ImageShakeSetting { SampleDist = 1f, SampleDisTime = 0.6f, m_easeSelf = Lin } };
        fx.SetActive(true);
        win.SetActive(true);
        total = win.GetComponent<UIAnimationTotalCtrl>();
        total.m_bIsPlayImageShake = true;
        var blur = fx.GetComponentInChildren<ImageEffect_RadialBlur>();
        var shot = fx.GetComponentInChildren<RawImage>();
        Assert.False(shot.enabled);
        total.SetInitStage();
        total.StarPlay();
        // Through 0.45 s the blur holds at 1 and the screenshot stays hidden; the checkpoints
        // below follow the show steps: below 0.3 by 0.6 s, between 0.3 and 0.6 with the screenshot
        // shown by 0.8 s, and 0 by 1.6 s.
        Run(0.45f);
        Assert.False(shot.enabled);
        Assert.Equal(1f, blur.SampleDist);
        Run(0.15f);
        Assert.False(shot.enabled);
        Assert.InRange(blur.SampleDist, 0.05f, 0.29f);
        Run(0.2f);
        Assert.True(shot.enabled);
        Assert.InRange(blur.SampleDist, 0.3f, 0.6f);
        // The move child reaches its forward end by 0.8 s, while the image effect is still
        // running.
        Assert.Equal(new Vector2(0, 300), rmove.anchoredPosition);
        Run(0.5f);
        Assert.InRange(blur.SampleDist, 0.05f, 0.5f);
        Run(0.3f);
        Assert.Equal(0f, blur.SampleDist);
        // Playing back keeps the move child at its forward end (y 300) while the blur climbs to 1
        // and the screenshot is hidden again.
        total.StarPlayBack();
        Run(0.8f);
        Assert.True(shot.enabled);
        Assert.InRange(blur.SampleDist, 0.2f, 0.8f);
        Assert.Equal(new Vector2(0, 300), rmove.anchoredPosition);
        Run(0.5f);
        Assert.Equal(1f, blur.SampleDist);
        Assert.False(shot.enabled);
        // With a 0.1 s back delay, whichever of PlayForward and PlayBack is called last decides
        // the end state: back ends at blur 1 and hidden, forward at blur 0 and shown, even when
        // the back step is stretched to 2 s.
        iec.m_fDelayBack = 0.1f;
        iec.PlayForward(); Run(0.2f); iec.PlayBack(); Run(1.6f);
        Assert.Equal((1f, false), (blur.SampleDist, shot.enabled));
        iec.PlayForward(); Run(0.6f); iec.PlayBack(); Run(1f);
        Assert.Equal((1f, false), (blur.SampleDist, shot.enabled));
        iec.m_issDisapper[0].SampleDisTime = 2f;
        iec.PlayBack(); Run(0.2f); iec.PlayForward(); Run(2.2f);
        Assert.Equal((0f, true), (blur.SampleDist, shot.enabled));
    }

    [Fact]
    public void MoneyEffectRunsTheChosenSet()
    {
        var fx = Ui<UIMoneyEffect>("Money", null, typeof(CanvasGroup));
        var rt = (RectTransform)fx.transform;
        var group = fx.GetComponent<CanvasGroup>();
        // Play(n) runs the matching Effects array; each move is relative to where the rect is at
        // the time, so positions carry over between plays.
        fx.Effects1 = new[] { new TweenAnimation { type = TweenType.MoveX, value = 100, time = 0.5f, curve = Lin }, new TweenAnimation { type = TweenType.Fade, value = 0, time = 0.5f, curve = Lin } };
        fx.Effects2 = new[] { new TweenAnimation { type = TweenType.MoveY, value = 40, time = 0.5f, curve = Lin }, new TweenAnimation { type = TweenType.Scale, value = 2, time = 0.5f, curve = Lin } };
        fx.Effects3 = new[] { new TweenAnimation { type = TweenType.MoveY, value = -10, time = 0.5f, curve = Lin } };
        rt.anchoredPosition = new Vector2(10, 20);
        fx.gameObject.SetActive(true);
        fx.Play(1);
        Run(0.6f);
        // Effects1 moves x by +100 from 10 to 110 and fades alpha to 0.
        Assert.Equal(new Vector2(110, 20), rt.anchoredPosition);
        Assert.Equal(0f, group.alpha);
        fx.Play(2);
        // Starting another set restores alpha to 1 at once, before any frame.
        Assert.Equal(1f, group.alpha);
        Run(0.6f);
        // Effects2 moves y by +40 (20 → 60) and scales uniformly to 2.
        Assert.Equal(new Vector2(110, 60), rt.anchoredPosition);
        Assert.Equal(new Vector3(2, 2, 2), rt.localScale);
        // Play(7) resets scale to 1 immediately, and the -10 MoveY of Effects3 takes y from 60 to
        // 50.
        fx.Play(7);
        Assert.Equal(Vector3.one, rt.localScale);
        Run(0.6f);
        Assert.Equal(new Vector2(110, 50), rt.anchoredPosition);
        Assert.Equal(Vector3.one, rt.localScale);
        Assert.Equal(1f, group.alpha);
    }

    [Fact]
    public void ListSwapsReportsAndMovesUpThenDown()
    {
        var scroll = Ui<ScrollRect>("Scroll");
        var list = Ui<ListEffectCtrl>("List", scroll.transform, typeof(GridLayoutGroup));
        var grid = list.GetComponent<GridLayoutGroup>();
        grid.cellSize = new Vector2(80, 100);
        grid.spacing = new Vector2(5, 10);
        grid.padding = new RectOffset(0, 0, 20, 0);
        scroll.content = (RectTransform)list.transform;
        scroll.content.localPosition = new Vector3(3, 0, 0);
        var items = new RectTransform[5];
        for (int i = 0; i < items.Length; i++)
        {
            items[i] = (RectTransform)Make("Item" + i, list.transform, typeof(RectTransform)).transform;
            // Items are stacked 110 apart, the 100 cell height plus the 10 spacing.
            items[i].anchoredPosition = new Vector2(0, -110 * i);
        }
        list.m_lmUp = new ListMove { Duration = 0.5f, Ac = Lin };
        list.m_lmDown = new ListMove { Duration = 0.5f, Delay = 0.5f, Ac = Lin };
        list.gameObject.SetActive(true);
        scroll.gameObject.SetActive(true);
        // On activation the list picks up the ScrollRect it sits under.
        Assert.Same(scroll, list.scrollRect);

        // Exchanging two items swaps their sibling indices; passing an int instead moves the item
        // to that index.
        list.ExchangeWeaponPos(items[1], items[3]);
        Assert.Equal(3, items[1].GetSiblingIndex());
        Assert.Equal(1, items[3].GetSiblingIndex());
        list.ExchangeWeaponPos(items[4], 0);
        Assert.Equal(0, items[4].GetSiblingIndex());
        // The position is the item's own anchored y plus the 20 top padding: Item2 at -220 gives
        // -200, and later Item3 at -330 gives -310; the call also logs it as an error line.
        Assert.Equal(new Vector2(0, -200), list.GetContentPosition("Item2"));
        Assert.Contains(Host.Logs, l => l.StartsWith("Error: (0") && l.Contains("-200"));
        LuaScriptMgr lua = Lua();
        lua["list"] = list;
        lua["item"] = items[2];
        object[] r = lua.DoString("list.m_lmDown = list.m_lmUp; list:ExchangeWeaponPos(item, 0); return list:GetContentPosition('Item3').y");
        Assert.Equal(-310.0, r[0]);
        Assert.Equal(0, items[2].GetSiblingIndex());
        // After the Lua assignment m_lmDown reads the up setting's zero delay, so the test sets
        // 0.5 again before playing.
        Assert.Equal(0f, list.m_lmDown.Delay);
        list.m_lmDown.Delay = 0.5f;

        list.GetMaxSizeAndPlay();
        Run(0.2f);
        // The up move is linear over 0.5 s toward about 550, so at 0.2 s y is near 0.2 / 0.5 × 550
        // = 220.
        Near(220f, list.transform.localPosition.y, 5f);
        Run(0.3f);
        Near(550f, list.transform.localPosition.y, 20f);
        Run(0.25f);
        // At 0.75 s the content is partway back down, and by 1.05 s it rests at its starting local
        // position (3, 0, 0).
        Assert.InRange(list.transform.localPosition.y, 200f, 350f);
        Run(0.3f);
        Assert.Equal(new Vector3(3, 0, 0), list.transform.localPosition);
    }

    [Fact]
    public void LuckTurnSpinsWholeTurnsToTheEndAngle()
    {
        var ctrl = Make("Luck", null, typeof(LuckTurnCtrl)).GetComponent<LuckTurnCtrl>();
        GameObject wheel = Make("Wheel");
        ctrl.m_tTarget = wheel.transform;
        ctrl.m_fCircleCnt = 5;
        ctrl.m_fEndZAix = 30;
        ctrl.m_fDuration = 2f;
        ctrl.m_acRotate = Lin;
        int over = 0;
        ctrl.OnPlayOver = new UnityEvent();
        ctrl.OnPlayOver.AddListener(() => over++);
        wheel.SetActive(true);
        ctrl.gameObject.SetActive(true);
        Run(0.1f);
        ctrl.Play();
        // Summing DeltaAngle between frames counts the whole turns that localEulerAngles.z hides
        // by wrapping at 360.
        float turned = 0f, last = 0f;
        for (int i = 0; i < 70; i++)
        {
            Host.Frame(1f / 30f);
            float z = wheel.transform.localEulerAngles.z;
            turned += Mathf.DeltaAngle(last, z);
            last = z;
        }
        // The wheel turns backwards 5 × 360 = 1800 degrees less the 30-degree end angle: -1800 +
        // 30 = -1770, ending at z = 30 with OnPlayOver fired once.
        Near(-1770f, turned, 0.5f);
        Near(30f, wheel.transform.localEulerAngles.z, 0.05f);
        Assert.Equal(1, over);
    }

    [Fact]
    public void TipsFloatUpOneAfterAnotherAndTheQueueDrains()
    {
        GameObject tips = Make("Tips", null, typeof(RectTransform), typeof(ShowTipCtrl));
        var ctrl = tips.GetComponent<ShowTipCtrl>();
        ctrl.m_rtaChild = new RectTransform[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject tip = Make("Tip" + i, tips.transform, typeof(Image));
            Make("Label", tip.transform, typeof(Text)).SetActive(true);
            tip.SetActive(true);
            ctrl.m_rtaChild[i] = (RectTransform)tip.transform;
        }
        ctrl.m_rtaChild[0].anchoredPosition = new Vector2(0, -50);
        ctrl.m_nTipCount = 3;
        ctrl.m_fOffsetY = 100f;
        ctrl.m_fDuration2 = 0.2f;
        ctrl.m_acCurve = Lin;
        ctrl.m_acCurveColor = Lin;
        tips.SetActive(true);
        Near(1.4f, ctrl.GetTotalDuration(3), 0.001f);
        int over = 0;
        ctrl.OnCheckPlayOver = () => over++;
        ctrl.Play();
        // Play starts the third tip's text fully transparent; it reaches full alpha by 0.5 s.
        Assert.Equal(0f, ctrl.m_rtaChild[2].GetComponentInChildren<Text>().color.a);
        Run(0.2f);
        // Tips start one after another: at 0.2 s the third tip sits at -50, the first tip's start
        // height, while the first has already risen above it.
        Assert.Equal(-50f, ctrl.m_rtaChild[2].anchoredPosition.y);
        Assert.True(ctrl.m_rtaChild[0].anchoredPosition.y > -50f);
        Run(0.3f);
        Assert.Equal(1f, ctrl.m_rtaChild[1].GetComponent<Image>().color.a);
        Assert.Equal(1f, ctrl.m_rtaChild[2].GetComponentInChildren<Text>().color.a);
        Run(0.55f);
        // OnCheckPlayOver fires once per tip: once by 1.05 s, three times by 1.25 s.
        Assert.Equal(1, over);
        Run(0.2f);
        Assert.Equal(3, over);
        // The end heights step down by m_fOffsetY: -50 + 400, + 300 and + 200 give 350, 250 and
        // 150.
        Assert.Equal(new[] { 350f, 250f, 150f }, System.Array.ConvertAll(ctrl.m_rtaChild, r => r.anchoredPosition.y));
        Run(0.2f);
        Assert.All(ctrl.m_rtaChild, r => Assert.Equal(0f, r.GetComponent<Image>().color.a));

        ctrl.Init();
        ctrl.AddMsg("first");
        ctrl.AddMsg("second");
        Assert.Equal(2, ctrl.GetMsgCnt());
        // AddMsg queues messages, and GetLastMsg returns the oldest one still queued.
        Assert.Equal("first", ctrl.GetLastMsg());
        ctrl.PlayMsgQue();
        Run(0.5f);
        // The message stays queued while it plays; after 1.1 s the over callback has fired,
        // "first" is gone and tip 0 is hidden and back at -50.
        Assert.Equal(2, ctrl.GetMsgCnt());
        Run(0.6f);
        Assert.Equal(4, over);
        Assert.Equal("second", ctrl.GetLastMsg());
        Assert.False(ctrl.m_rtaChild[0].gameObject.activeSelf);
        Assert.Equal(new Vector2(0, -50), ctrl.m_rtaChild[0].anchoredPosition);
        ctrl.OnCheckPlayOver = null;
        // With OnCheckPlayOver cleared, the message is still queued after 1.1 s and tip 0 stays
        // active.
        ctrl.PlayMsgQue();
        Run(1.1f);
        Assert.Equal(1, ctrl.GetMsgCnt());
        Assert.True(ctrl.m_rtaChild[0].gameObject.activeSelf);
        ctrl.MsgQue.Dequeue();
        // On an empty queue GetLastMsg returns "".
        Assert.Equal("", ctrl.GetLastMsg());
    }

    [Fact]
    public void TweensKeepDelayCallbacksLoopsAndRelativeValues()
    {
        float v = 0f;
        var log = new List<string>();
        int updates = 0;
        Tweener a = DOTween.To(() => v, x => v = x, 10f, 1f).SetDelay(0.5f).SetEase(Ease.Linear)
            .OnStart(() => log.Add("start")).OnUpdate(() => updates++).OnComplete(() => log.Add("done"));
        // No OnStart and no updates during the 0.5 s delay; OnStart fires once it ends.
        Run(0.4f);
        Assert.Empty(log);
        Assert.Equal(0, updates);
        Run(0.2f);
        Assert.Equal(new[] { "start" }, log);
        Near(1f, v, 0.4f);
        Run(1f);
        Assert.Equal(new[] { "start", "done" }, log);
        Assert.Equal(10f, v);
        // OnUpdate runs once per frame of the 1 s tween, about 30 at 30 frames per second, and
        // stops once it completes.
        Assert.InRange(updates, 30, 32);
        Run(0.2f);
        Assert.InRange(updates, 30, 32);
        // Finished tweens are killed by default, so IsPlaying is false.
        Assert.False(a.IsPlaying());

        GameObject box = Make("Box");
        box.SetActive(true);
        box.transform.localPosition = new Vector3(1, 0, 0);
        int yoyoDone = 0;
        box.transform.DOLocalMove(new Vector3(2, 0, 0), 0.5f).SetRelative(true).SetLoops(2, LoopType.Yoyo)
            .SetEase(Ease.InOutQuint).OnComplete(() => yoyoDone++);
        float top = 0f;
        for (int i = 0; i < 40; i++) { Host.Frame(1f / 30f); top = Mathf.Max(top, box.transform.localPosition.x); }
        Near(3f, top);
        // Relative +2 from x = 1 peaks at 3; two Yoyo loops go out and back, ending at 1 with
        // OnComplete fired once.
        Assert.Equal(new Vector3(1, 0, 0), box.transform.localPosition);
        Assert.Equal(1, yoyoDone);

        float w = 0f, prev = 0f;
        int wraps = 0;
        Tweener loop = DOTween.To(() => w, x => w = x, 1f, 0.3f).SetLoops(-1).SetEase(Ease.Linear);
        for (int i = 0; i < 60; i++) { Host.Frame(1f / 30f); if (w < prev) wraps++; prev = w; }
        // 60 frames of 1/30 s are 2 s, about 6.7 loops of 0.3 s; a wrap is seen when the value
        // drops, and frame alignment gives 5 or 6.
        Assert.InRange(wraps, 5, 6);
        loop.Complete();
        // Complete does not end an infinite loop; only Kill stops it, after which the value no
        // longer changes.
        Assert.True(loop.IsPlaying());
        loop.Kill();
        Assert.False(loop.IsPlaying());
        prev = w;
        Run(0.2f);
        Assert.Equal(prev, w);
    }

    [Fact]
    public void TweenControlsCompletePauseTimeScaleKillAndAnimationIds()
    {
        float c = 0f;
        int completed = 0;
        Tweener t = DOTween.To(() => c, x => c = x, 5f, 1f).SetDelay(1f).OnComplete(() => completed++);
        // Complete skips the 1 s delay, sets the end value and fires OnComplete; the tween does
        // not complete again later.
        t.Complete();
        Assert.Equal(5f, c);
        Assert.Equal(1, completed);
        Run(1.2f);
        Assert.Equal(1, completed);

        float p = 0f;
        Tweener q = DOTween.To(() => p, x => p = x, 1f, 1f).SetEase(Ease.Linear);
        Run(0.3f);
        q.Pause();
        float held = p;
        Run(0.3f);
        Assert.Equal(held, p);
        Assert.False(q.IsPlaying());
        q.Play();
        Run(0.2f);
        Assert.True(p > held);
        q.timeScale = 0f;
        held = p;
        Run(0.3f);
        Assert.Equal(held, p);
        // A time scale of 0 freezes the value like Pause, but the tween still counts as playing.
        Assert.True(q.IsPlaying());
        q.timeScale = 1f;
        Run(0.6f);
        Assert.Equal(1f, p);

        GameObject box = Make("Box");
        box.SetActive(true);
        Tweener gone = box.transform.DOMove(Vector3.one, 1f);
        Run(0.2f);
        Object.Destroy(box);
        Run(0.2f);
        Assert.False(gone.IsPlaying());
        // Destroying the tween's target stops it without any exception reaching the host, and a
        // new tween still runs to its end.
        Assert.Empty(Host.Exceptions);
        Host.Clear();
        float z = 0f;
        DOTween.To(() => z, x => z = x, 1f, 0.1f);
        Run(0.2f);
        Assert.Equal(1f, z);

        GameObject door = Make("Door", null, typeof(DOTweenAnimation), typeof(DOTweenAnimation));
        DOTweenAnimation[] anims = door.GetComponents<DOTweenAnimation>();
        foreach (var d in anims) { d.animationType = DOTweenAnimationType.LocalMove; d.duration = 0.3f; d.autoPlay = false; d.autoKill = false; }
        // Both animations sit on one object and neither auto-plays nor auto-kills, so each can be
        // replayed by id.
        anims[0].id = "1";
        anims[0].endValueV3 = new Vector3(0, 5, 0);
        anims[1].id = "2";
        int opened = 0;
        anims[0].onComplete.AddListener(() => opened++);
        door.SetActive(true);
        Run(0.4f);
        Assert.Equal(Vector3.zero, door.transform.localPosition);
        anims[0].DOPlayById("1");
        Run(0.4f);
        Assert.Equal(new Vector3(0, 5, 0), door.transform.localPosition);
        Assert.Equal(1, opened);
        // The second animation's end value is left unset, and restarting it brings the door back
        // to the origin.
        anims[1].DORestartById("2");
        Run(0.4f);
        Assert.Equal(Vector3.zero, door.transform.localPosition);
        // Restarting by id "1" through the second component restarts the first animation: the id
        // picks the tween, not the component it is called on.
        anims[1].DORestartById("1");
        Run(0.15f);
        anims[0].tween.timeScale = 0f;
        held = door.transform.localPosition.y;
        Run(0.3f);
        Assert.InRange(held, 1f, 4.9f);
        Assert.Equal(held, door.transform.localPosition.y);
        anims[0].tween.timeScale = 1f;
        // With its time scale back at 1, DOPause still holds the door; DOPlay resumes it to (0, 5,
        // 0), and onComplete fires a second time.
        anims[0].DOPause();
        Run(0.3f);
        Assert.Equal(held, door.transform.localPosition.y);
        anims[0].DOPlay();
        Run(0.3f);
        Assert.Equal(new Vector3(0, 5, 0), door.transform.localPosition);
        Assert.Equal(2, opened);
    }
}
