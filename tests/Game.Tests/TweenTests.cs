using System.Collections.Generic;
using DG.Tweening;
using MyNameSpace;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

public class TweenTests : World
{
    static AnimationCurve Lin { get { return AnimationCurve.Linear(0f, 0f, 1f, 1f); } }

    static T Ui<T>(string name, Transform parent = null, params System.Type[] more) where T : Component
    {
        var types = new List<System.Type> { typeof(RectTransform) };
        types.AddRange(more);
        types.Add(typeof(T));
        return Make(name, parent, types.ToArray()).GetComponent<T>();
    }

    static void Near(float expected, float actual, float tolerance = 0.01f) { Assert.InRange(actual, expected - tolerance, expected + tolerance); }

    [Fact]
    public void AnchorMovesSlideAfterTheDelayReportAndJump()
    {
        var ctrl = Ui<DoAnchorMoveCtrl>("Panel");
        var rt = (RectTransform)ctrl.transform;
        ctrl.m_dmsForward = new DoAnchorMoveSetting { m_fDuration = 1f, m_fDelay = 0.5f, m_vec2End = new Vector2(100, 50), m_easeSelf = Lin, onComplete = new UnityEvent() };
        ctrl.m_dmsBack = new DoAnchorMoveSetting { m_fDuration = 0.5f, m_vec2End = new Vector2(-20, 0), m_easeSelf = Lin, onComplete = new UnityEvent() };
        Assert.Equal(State.Other, ctrl.StateSelf);
        ctrl.gameObject.SetActive(true);
        Assert.Equal(State.Init, ctrl.StateSelf);
        int done = 0;
        ctrl.m_dmsForward.onComplete.AddListener(() => done++);
        ctrl.PlayForWard();
        Run(0.45f);
        Assert.Equal(Vector2.zero, rt.anchoredPosition);
        Run(0.55f);
        Near(50f, rt.anchoredPosition.x, 4f);
        Near(25f, rt.anchoredPosition.y, 2f);
        Assert.Equal(0, done);
        Run(0.6f);
        Assert.Equal(new Vector2(100, 50), rt.anchoredPosition);
        Assert.Equal(1, done);
        Assert.Equal(State.Over, ctrl.StateSelf);
        ctrl.PlayBack();
        Assert.Equal(State.Init, ctrl.StateSelf);
        Run(0.6f);
        Assert.Equal(new Vector2(-20, 0), rt.anchoredPosition);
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
        Assert.InRange(mask.GetComponent<RectTransform>().sizeDelta.x, 11f, 150f);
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
        Near(0.2f + 0.8f * 0.2f / 0.5f, group.GetComponent<CanvasGroup>().alpha, 0.06f);
        Run(0.4f);
        Assert.Equal(1f, group.GetComponent<CanvasGroup>().alpha);
        Assert.Equal(Color.blue, raw.GetComponent<RawImage>().color);
        Assert.Equal(Color.black, image.GetComponent<Image>().color);
        Assert.Equal(new Vector2(10, 40), mask.GetComponent<RectTransform>().sizeDelta);
        Assert.Equal(new[] { "start", "forward", "back" }, events);
        Assert.Equal(Vector3.zero, scale.transform.localScale);
        Assert.Equal(1, forward);
    }

    [Fact]
    public void TextCountsUpWithItsAffixesThenReports()
    {
        var ctrl = Ui<DoTextCtrl>("Gold", null, typeof(Text));
        var label = ctrl.GetComponent<Text>();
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
        Assert.Matches(@"^x(5\d|6\d)!$", label.text);
        Assert.Equal(label.preferredWidth, ctrl.GetComponent<RectTransform>().sizeDelta.x);
        Run(0.6f);
        Assert.Equal("x110!", label.text);
        Assert.Equal(1, over);

        label.text = "7";
        ctrl.m_strPlus = "";
        ctrl.SetForWardEndValue(9);
        ctrl.PlayForward();
        Run(1.3f);
        Assert.Equal("9!", label.text);
        Assert.Equal(2, over);
        ctrl.SetPlusString();
        Assert.Equal("+9", label.text);
    }
}
