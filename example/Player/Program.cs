// The engine's part for the boot scene: builds the scene Unity would load, wakes it, and runs
// frames of 1/30 s, printing what happens.
using System;
using SimpleFramework;
using SimpleFramework.Manager;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    const float Frame = 1f / 30f;

    public static int Main()
    {
        // The splash object and the loading bar are woken before the generator, as the scene
        // lists them first.
        GameObject splashGo = Inactive("Splash");
        var splashImage = splashGo.AddComponent<Image>();
        var splash = splashGo.AddComponent<SplashCtrl>();
        splash.m_splashImg = splashImage;
        splashGo.SetActive(true);

        GameObject barGo = Inactive("Loading");
        var bar = barGo.AddComponent<SliderControl>();
        bar.slider = barGo.AddComponent<Slider>();
        bar.text = new GameObject("Percent").AddComponent<Text>();
        bar.text.transform.SetParent(barGo.transform, false);
        barGo.SetActive(true);

        GameObject bootGo = Inactive("GlobalGenerator");
        var generator = bootGo.AddComponent<GlobalGenerator>();
        generator.sp = splash;
        generator.sc = bar;
        bootGo.SetActive(true);
        Console.WriteLine("boot: splash shown = " + splashImage.enabled + ", for " + splash.m_showTime + " s");

        generator.SetSlider(1f, splash.m_showTime);
        int frames = 0;
        while (GameObject.Find("GameManager") == null && frames < 1000)
        {
            Host.Frame(Frame);
            frames++;
            if (frames % 30 == 0) Console.WriteLine("t = " + Time.time.ToString("0.0") + " s, loading " + bar.text.text);
        }
        Console.WriteLine("splash hidden after " + frames + " frames (" + Time.time.ToString("0.00") + " s); splash object destroyed = " + (splash == null));
        generator.DisibleSlider();
        var gameManager = AppFacade.Instance.GetManager<GameManager>("GameManager");
        Console.WriteLine("managers started: GameManager = " + (gameManager != null) + ", LuaScriptMgr = " + (AppFacade.Instance.GetManager<LuaScriptMgr>("LuaScriptMgr") != null));
        for (int i = 0; i < 30; i++) Host.Frame(Frame);
        foreach (string line in Host.Logs) Console.WriteLine("log " + line);
        return 0;
    }

    static GameObject Inactive(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }
}
