/*
 * Exercises the SDK manager through Lua against a recorded platform activity. Boot starts the game
 * managers, exposes the manager to Lua as `sdk` and defines `note`, which appends its colon-joined
 * arguments to a Lua `got` table; tests register `note`, or wrappers around it, as callbacks.
 * Calls lists what reached the activity, and Got advances one frame, in which queued platform
 * replies are delivered, then drains `got`. The constructor resets the activity, the analytics
 * record and the static callback events so nothing carries over between tests; Got needs Boot
 * first, since it uses the Lua state Boot stores.
 */
using System.Linq;
using com.mitato.sdk.dataAnalyse;
using com.unity3d.player;
using SimpleFramework;
using SimpleFramework.Manager;
using UnityEngine;
using Xunit;

public class SdkTests : World
{
    /// <summary>
    /// Obtained from the static UnityPlayer.currentActivity; the constructor resets it, and tests
    /// set flags such as PayPaid, DialogAnswer, PendingOrder and ExitConfirmed to choose the
    /// replies it gives.
    /// </summary>
    readonly UnityPlayerActivity activity = UnityPlayer.currentActivity;
    LuaScriptMgr lua;

    public SdkTests()
    {
        activity.Reset();
        EventData.Reset();
        // A chained assignment: each assignment yields null, so all three events end up null, as
        // do the two on the next line.
        SDKManager.EventLoginCallBack = SDKManager.EventQueryCallBack = SDKManager.EventCheckCallBack = null;
        SDKManager.EventPayCallBack = SDKManager.EventReissueCallBack = null;
    }

    /// <summary>The managers start as GlobalGenerator starts them; Lua gets the SDKManager as `sdk`
    /// and a `got` list its callbacks append to.</summary>
    SDKManager Boot(bool start = true)
    {
        Make("GlobalGenerator", null, typeof(GlobalGenerator)).GetComponent<GlobalGenerator>().InitGameMangager();
        var sdk = AppFacade.Instance.GetManager<SDKManager>("SDKManager");
        Assert.Same(GameObject.Find("GameManager").GetComponent<SDKManager>(), sdk);
        lua = AppFacade.Instance.GetManager<LuaScriptMgr>("LuaScriptMgr");
        lua["sdk"] = sdk;
        // note joins its arguments with ':', so note('login', 'success') appends "login:success".
        lua.DoString("got = {} function note(...) got[#got + 1] = table.concat({...}, ':') end");
        if (start) Host.Frame(1f / 30f);
        return sdk;
    }

    /// <summary>Runs a frame (the platform's replies arrive) and returns what the callbacks got.</summary>
    string Got(bool frame = true)
    {
        if (frame) Host.Frame(1f / 30f);
        // Joins the entries with ',' and empties `got`, so each call reports only what arrived
        // since the previous one; an empty table yields "".
        return (string)lua.DoString("local s = table.concat(got, ',') got = {} return s")[0];
    }

    /// <summary>
    /// SplashFinish is issued during Boot, so it is dropped to leave only the calls a test
    /// triggers.
    /// </summary>
    string[] Calls() { return activity.Calls.Where(c => c != "SplashFinish").ToArray(); }

    [Fact]
    public void StartReadsLaunchArgumentsAndStartsAnalytics()
    {
        foreach (string pair in new[] { "userid=u7", "gameid=g3", "gameversion=1.2", "channelid=ch2", "tga_appid=app9" })
            activity.Settings[pair.Split('=')[0]] = pair.Split('=')[1];
        Boot(false);
        // Before the first frame only SplashFinish has reached the activity; analytics are started
        // in that frame.
        Assert.Equal(new[] { "SplashFinish" }, activity.Calls);
        Host.Frame(1f / 30f);
        Assert.Equal(("app9", "ch2", true), (TalkingDataGA.AppId, TalkingDataGA.ChannelId, TalkingDataGA.Running));
        Assert.Equal((SystemInfo.deviceUniqueIdentifier, "1.2"), (TDGAAccount.Current.AccountId, TDGAAccount.Current.GameServer));
        object[] r = lua.DoString("return sdk:Getuuid(), sdk:GetGameid(), sdk:GetGameversion(), sdk:GetChannelid(), sdk:GetChanneName(), sdk:GetOs()");
        Assert.Equal(new object[] { "u7", "g3", "1.2", "ch2", "", "android" }, r);
    }

    [Fact]
    public void PayFromLuaFailsUnpaidOneAtATimeAndSucceedsWhenPaid()
    {
        Boot();
        lua.DoString(@"sdk:RegisterPayCallBack(note)
            sdk:Pay({'p1', 'u1', 'a1', 'z1', '6', 'Gems', 60})
            sdk:Pay({'p2', 'u1', 'a1', 'z1', '6', 'Gems', 60})
            sdk:UIPay({'p3', '6', 'Gems', 60})
            sdk:VariablePay({'p4', 'Gems', '6'})");
        // While p1 awaits its reply, the later Pay, UIPay and VariablePay calls never reach the
        // activity, so one order is in flight at a time.
        Assert.Equal(new[] { "pay|p1|6|Gems|60" }, Calls());
        Assert.Equal("failed:p1", Got());
        Assert.Equal(new[] { "p1", "6", "0", "-1", "stand-in" }, EventData.Pays.Single());
        activity.PayPaid = true;
        lua.DoString("sdk:Pay({'p5', 'u1', 'a1', 'z1', '12', 'Coins', 120})");
        Assert.Equal("success:p5", Got());
        lua.DoString("sdk:Pay(nil) sdk:UIPay(nil) sdk:VariablePay(nil)");
        // The nil calls add nothing, leaving the two orders p1 and p5; a nil Pay logs at Log level
        // while the other two log errors.
        Assert.Equal(2, Calls().Length);
        Assert.Contains("Log: SDKManager Pay param is null", Host.Logs);
        Assert.Contains("Error: SDKManager UiPay param is null", Host.Logs);
        Assert.Contains("Error: SDKManager VariablePay param is null", Host.Logs);
        lua.DoString("sdk:RemovePayCallBack() sdk:Pay({'p6', 'u1', 'a1', 'z1', '6', 'Gems', 60})");
        Host.Frame(1f / 30f);
        lua.DoString("sdk:Pay({'p7', 'u1', 'a1', 'z1', '6', 'Gems', 60})");
        Assert.Equal(new[] { "p6", "p7" }, Calls().Skip(2).Select(c => c.Split('|')[1]));
        Assert.Equal(2, EventData.Pays.Count);
    }

    [Fact]
    public void PayDialogAnswersLogTheExchangeOrGoOnToPay()
    {
        Boot();
        lua.DoString("sdk:RegisterPayCallBack(note) sdk:UIPay({'r1', '6', 'Gems', 60})");
        Assert.Equal("failed:0", Got());
        activity.DialogAnswer = "confirm";
        lua.DoString("sdk:VariablePay({'v1', 'Gems', '6'})");
        Assert.Equal("failed:0", Got());
        Assert.Equal(new[] { "ui_exchange", "ui_exchange" }, EventData.Events.Select(e => e.Key));
        // Each dialog answer is logged as a ui_exchange event whose data1 is the order id, data2 a
        // label for the answer and data3 the amount and item name joined by '_', e.g. 6_Gems.
        Assert.Equal(new[] { "r1|取消|6_Gems", "v1|确认|6_Gems" },
            EventData.Events.Select(e => e.Value["data1"] + "|" + e.Value["data2"] + "|" + e.Value["data3"]));
        activity.DialogAnswer = "topay";
        lua.DoString("sdk:UIPay({'r2', '6', 'Gems', 60})");
        // Answering topay sends a follow-up pay for the same order, so the first frame brings no
        // reply and the next one brings the failure for r2.
        Assert.Equal("", Got());
        Assert.Equal("failed:r2", Got());
        Assert.Equal(new[] { "uiPay|r1|6|Gems|60", "variablePay|v1|Gems|6", "uiPay|r2|6|Gems|60", "pay|r2|6|Gems|60" }, Calls());
    }

    [Fact]
    public void ReissueHandsBackOnlyAPendingOrder()
    {
        Boot();
        activity.PendingOrder = "o42";
        lua.DoString("sdk:RegisterReissueCallBack(note) sdk:Reissue()");
        Assert.Equal("success:o42", Got());
        lua.DoString("sdk:Reissue()");
        Assert.Equal("false:", Got());
    }

    [Fact]
    public void LoginQueryAndCheckCallbacksUntilRemoved()
    {
        Boot();
        string calls = "sdk:Login() sdk:QueryCallback('q') sdk:CheckCallback('c')";
        lua.DoString(@"sdk:RegisterLoginCallBack(function(r) note('login', r) end)
            sdk:RegisterQueryCallBack(function(r) note('query', r) end)
            sdk:RegisterCheckCallBack(function(r) note('check', r) end)" + calls);
        // Got(false) skips the frame: login, query and check reply at once, and query and check
        // echo the argument they were given.
        Assert.Equal("login:success,query:q,check:c", Got(false));
        lua.DoString("sdk:RemoveLoginCallBack() sdk:RemoveQueryCallBack() sdk:RemoveCheckCallBack()" + calls);
        Assert.Equal("", Got(false));
        lua.DoString("SimpleFramework.Manager.SDKManager.EventLoginCallBack = function(r) note('field', r) end sdk:Login()");
        Assert.Equal("field:success", Got(false));
        Assert.NotNull(SDKManager.EventLoginCallBack);
    }

    [Fact]
    public void AnalyseEventSendsTheTableAsStrings()
    {
        Boot();
        lua.DoString("sdk:AnalyseEvent('level_end', {level = 3, result = 'win'})");
        var e = EventData.Events.Single();
        Assert.Equal("level_end", e.Key);
        // Values arrive as strings (3 becomes "3"); the pairs are sorted because Lua table
        // iteration order is not fixed.
        Assert.Equal(new[] { "level=3", "result=win" }, e.Value.Select(kv => kv.Key + "=" + kv.Value).OrderBy(s => s));
    }

    [Fact]
    public void EscapeSavesFreezesAndAsksBeforeQuitting()
    {
        Boot();
        lua.DoString("saves = 0 GameManager = { GameSave = function() saves = saves + 1 end }");
        Host.KeyDown(KeyCode.Escape);
        Host.Frame(1f / 30f);
        // The first Escape saves once, sets Time.timeScale to 0 and asks the activity to exit.
        Assert.Equal((0f, 1.0), (Time.timeScale, (double)lua["saves"]));
        Assert.Equal(new[] { "ExitGame" }, Calls());
        Host.Frame(1f / 30f);
        Assert.Equal((1f, false), (Time.timeScale, Host.QuitRequested));
        activity.ExitConfirmed = true;
        Host.KeyDown(KeyCode.Escape);
        // With ExitConfirmed set, a second Escape saves again and, within two frames, requests the
        // quit.
        Run(2f / 30f);
        Assert.True(Host.QuitRequested);
        Assert.Equal(2.0, lua["saves"]);
    }

    [Fact]
    public void MoreGameAndGamePauseReachTheActivity()
    {
        Boot();
        lua.DoString("sdk:MoreGame() sdk:GamePause()");
        Assert.Equal(new[] { "MoreGame", "GamePause" }, Calls());
    }
}
