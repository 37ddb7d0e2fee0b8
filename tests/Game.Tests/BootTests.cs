/*
 * Boot-sequence tests for the splash, the manager start-up and the loading bar. Boot builds the
 * splash image with SplashCtrl, a slider with its text, and a GlobalGenerator given both, and
 * activates each after wiring. The first test checks that the splash lasts about three seconds,
 * after which the managers exist and a second InitGameMangager adds no duplicates. The second test
 * traces the bar's timed fill, rounding and disabling.
 */
using SimpleFramework;
using SimpleFramework.Manager;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BootTests : World
{
    GlobalGenerator Boot(out Image splash, out SliderControl bar)
    {
        GameObject sp = Make("Splash", null, typeof(Image), typeof(SplashCtrl));
        splash = sp.GetComponent<Image>();
        sp.GetComponent<SplashCtrl>().m_splashImg = splash;
        sp.SetActive(true);
        GameObject sl = Make("Loading", null, typeof(Slider), typeof(Text), typeof(SliderControl));
        bar = sl.GetComponent<SliderControl>();
        bar.slider = sl.GetComponent<Slider>();
        bar.text = sl.GetComponent<Text>();
        sl.SetActive(true);
        GameObject gg = Make("GlobalGenerator", null, typeof(GlobalGenerator));
        var generator = gg.GetComponent<GlobalGenerator>();
        generator.sp = sp.GetComponent<SplashCtrl>();
        generator.sc = bar;
        gg.SetActive(true);
        return generator;
    }

    [Fact]
    public void SplashHidesThenManagersStartOnce()
    {
        GlobalGenerator generator = Boot(out Image splash, out _);
        Assert.True(splash.enabled);
        // At 2.9 s the splash is still up and no GameManager exists. By 3.1 s the splash object is
        // destroyed, so Unity's overloaded == reports null.
        Run(2.9f);
        Assert.Null(GameObject.Find("GameManager"));
        Run(0.2f);
        Assert.True(splash == null);
        GameObject go = GameObject.Find("GameManager");
        var manager = AppFacade.Instance.GetManager<GameManager>("GameManager");
        Assert.Same(go.GetComponent<GameManager>(), manager);
        var lua = AppFacade.Instance.GetManager<LuaScriptMgr>("LuaScriptMgr");
        // Calling InitGameMangager again keeps a single GameManager and SDKManager, and the facade
        // returns the same registered instances.
        generator.InitGameMangager();
        Assert.Single(GameObject.FindObjectsOfType<GameManager>());
        Assert.Single(GameObject.FindObjectsOfType<SDKManager>());
        Assert.Same(lua, AppFacade.Instance.GetManager<LuaScriptMgr>("LuaScriptMgr"));
        Assert.Same(manager, AppFacade.Instance.GetManager<GameManager>("GameManager"));
    }

    [Fact]
    public void LoadingBarMovesOverTheTimeAndRoundsUp()
    {
        GlobalGenerator generator = Boot(out _, out SliderControl bar);
        // SetSlider(target, seconds) moves linearly: at 0.5 s of 1 s toward 0.5 the value is about
        // 0.25, and once done it is exactly 0.5 with text "50%".
        generator.SetSlider(0.5f, 1);
        Run(0.5f);
        Assert.InRange(bar.slider.value, 0.24f, 0.26f);
        Run(0.6f);
        Assert.Equal(0.5f, bar.slider.value);
        Assert.Equal("50%", bar.text.text);
        // The true flag restarts the bar from 0. The percentage text rounds up, so 0.301 reads
        // "31%" rather than "30%".
        generator.SetSlider(0.301f, 1, true);
        Host.Frame(0f);
        Assert.Equal(0f, bar.slider.value);
        Run(1.1f);
        Assert.Equal("31%", bar.text.text);
        // After DisibleSlider, a new SetSlider no longer changes the text.
        generator.DisibleSlider();
        generator.SetSlider(1f, 0.1f);
        Run(0.5f);
        Assert.Equal("31%", bar.text.text);
    }
}
