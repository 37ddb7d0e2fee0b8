// The engine's part for the boot scene: builds the scene Unity would load, wakes it, and runs
// frames of 1/30 s, printing what happens.
using System;
using com.unity3d.player;
using SimpleFramework;
using SimpleFramework.Manager;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    const float Frame = 1f / 30f;

    public static int Main()
    {
        // The Android app's launch arguments and its exit dialog's answer (the activity stand-in).
        UnityPlayerActivity activity = UnityPlayer.currentActivity;
        foreach (string pair in new[] { "userid=player-1", "gameid=1001", "gameversion=1.0.3", "channelid=demo", "channelname=Demo", "tga_appid=demo-app" })
            activity.Settings[pair.Split('=')[0]] = pair.Split('=')[1];
        activity.ExitConfirmed = true;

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
        var sdk = AppFacade.Instance.GetManager<SDKManager>("SDKManager");
        Console.WriteLine("launch arguments: user " + sdk.Getuuid() + ", game " + sdk.GetGameid() + " " + sdk.GetGameversion()
            + ", channel " + sdk.GetChannelid() + " (" + sdk.GetChanneName() + "), os " + sdk.GetOs());

        // The Lua side's save (the game's Lua scripts are not here), then Escape and the exit dialog.
        var lua = AppFacade.Instance.GetManager<LuaScriptMgr>("LuaScriptMgr");
        lua.DoString("GameManager = { GameSave = function() print('Lua: GameManager.GameSave') end }");
        Host.KeyDown(KeyCode.Escape);
        Host.Frame(Frame);
        Console.WriteLine("Escape: time scale " + Time.timeScale + ", activity got " + string.Join(", ", activity.Calls));
        Host.Frame(Frame);
        Console.WriteLine("exit confirmed: quit = " + Host.QuitRequested);
        foreach (string line in Host.Logs) Console.WriteLine("log " + line);
        return Host.QuitRequested ? 0 : 1;
    }

    static GameObject Inactive(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }
}
