/*
 * Exercises the Lua bridge from the C# side. Each test gets a script manager from Lua(), builds
 * Unity objects with Make, hands components or stub tables to Lua as globals, runs script text
 * with DoString, and then checks both what Lua returns and the state left on the C# objects. Lua
 * numbers come back as doubles, so expected values are written as 150.0 or 1.0. Components that
 * act over time are stepped with Run or Host.Frame, and Host.Exceptions catches errors thrown
 * inside those frames.
 */
using System.Collections;
using System.Collections.Generic;
using LuaInterface;
using SimpleFramework.Manager;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LuaTests : World
{
    /// <summary>
    /// Collects only the values of a global Lua table, in the order its enumerator yields them. The
    /// tests compare these lists against ordered arrays built by t[#t + 1] appends, so for clicks =
    /// { go } the result is [go]. It fails if the global is missing or is not a table.
    /// </summary>
    static List<object> Values(LuaScriptMgr lua, string table)
    {
        var r = new List<object>();
        foreach (DictionaryEntry e in (LuaTable)lua[table]) r.Add(e.Value);
        return r;
    }

    [Fact]
    public void LuaDrivesComponentsThroughTheirWraps()
    {
        LuaScriptMgr lua = Lua();
        GameObject go = Make("Bar", null, typeof(HpBar));
        go.SetActive(true);
        var bar = go.GetComponent<HpBar>();
        // bar and same hold one component, while other holds a second HpBar, so the script's two
        // == checks tell identity from type equality.
        lua["bar"] = bar;
        lua["same"] = bar;
        lua["other"] = Make("Other", null, typeof(HpBar)).GetComponent<HpBar>();
        // SetMaxHp(150) runs after the field is assigned 200, so the returned m_maxHp and the C#
        // field both show the method's value.
        object[] r = lua.DoString(@"
            bar.m_maxHp = 200
            bar.m_isAutoHide = true
            bar:SetMaxHp(150)
            return bar.m_maxHp, bar.m_isAutoHide, HpBar.GetClassType(), bar == same, bar == other");
        Assert.Equal(new object[] { 150.0, true, typeof(HpBar), true, false }, r);
        Assert.Equal(150, bar.m_maxHp);
        Assert.True(bar.m_isAutoHide);
    }

    [Fact]
    public void WrapErrorsReachLuaAsErrorsThatPcallCatches()
    {
        LuaScriptMgr lua = Lua();
        GameObject go = Make("Voice", null, typeof(AudioSource), typeof(Voice));
        lua["voice"] = go.GetComponent<Voice>();
        // err returns true on success or the error text, and each call probes a different failure.
        // The calls are: voice.play given self plus 1 (two arguments), play with a nil self, a
        // class with no constructor, an instance field read through the class, and an unknown
        // member.
        object[] r = lua.DoString(@"
            local function err(f, ...) local ok, e = pcall(f, ...); return ok or tostring(e) end
            return err(voice.play, voice, 1), err(Voice.play, nil), err(Voice.New),
                err(function() return HpBar.m_maxHp end), err(function() return voice.volume end)");
        Assert.Contains("no overload for method takes '2' arguments", (string)r[0]);
        Assert.Contains("on a nil value", (string)r[1]);
        Assert.Contains("Voice class does not have a constructor function", (string)r[2]);
        Assert.Contains("unknown member name m_maxHp", (string)r[3]);
        Assert.Contains("unknown member name volume", (string)r[4]);
        // The Lua global still references the destroyed component, so calling through it must
        // raise an error whose message mentions destruction. select(2, ...) takes pcall's error
        // message.
        Object.DestroyImmediate(go);
        Assert.Contains("destroyed", (string)lua.DoString("return select(2, pcall(Voice.play, voice))")[0]);
    }

    [Fact]
    public void VoicePlaysPausesAndResumesItsAudioSource()
    {
        LuaScriptMgr lua = Lua();
        GameObject go = Make("Voice", null, typeof(AudioSource), typeof(Voice));
        go.SetActive(true);
        var source = go.GetComponent<AudioSource>();
        lua["voice"] = go.GetComponent<Voice>();
        lua.DoString("voice:play()");
        Assert.True(source.isPlaying);
        lua.DoString("voice:Pause()");
        Assert.False(source.isPlaying);
        lua.DoString("voice:UnPause()");
        Assert.True(source.isPlaying);
    }

    [Fact]
    public void ButtonClicksCallLuaPlayClickAudio()
    {
        LuaScriptMgr lua = Lua();
        // Stub AudioManager that records each GameObject the button handler passes to
        // PlayClickAudio.
        lua.DoString("clicks = {} AudioManager = { PlayClickAudio = function(go) clicks[#clicks + 1] = go end }");
        GameObject root = Make("UI");
        GameObject panel = Make("Panel", root.transform, typeof(ButtonAudioManager));
        Button inPanel = Make("Start", panel.transform, typeof(Button)).GetComponent<Button>();
        Button silent = Make("Close", panel.transform, typeof(Button)).GetComponent<Button>();
        silent.gameObject.tag = "BtnNedNotVoice";
        Button outside = Make("Shop", root.transform, typeof(Button)).GetComponent<Button>();
        foreach (Button b in new[] { inPanel, silent, outside }) b.gameObject.SetActive(true);
        panel.SetActive(true);
        root.SetActive(true);
        // Before Init, only the untagged button under the panel is recorded. The BtnNedNotVoice
        // tag keeps Close silent, and Shop sits outside the panel.
        inPanel.onClick.Invoke();
        silent.onClick.Invoke();
        outside.onClick.Invoke();
        Assert.Equal(new object[] { inPanel.gameObject }, Values(lua, "clicks"));
        // After an explicit Init and a cleared list, Shop's click is recorded while the tagged
        // Close still is not.
        panel.GetComponent<ButtonAudioManager>().Init();
        lua.DoString("clicks = {}");
        outside.onClick.Invoke();
        silent.onClick.Invoke();
        Assert.Equal(new object[] { outside.gameObject }, Values(lua, "clicks"));
    }

    [Fact]
    public void EffectTriggerPlaysSmokeOnceAndCallsLua()
    {
        LuaScriptMgr lua = Lua();
        lua.DoString("calls = {} GameManager = { EffectCeilingVoice = function() calls[#calls + 1] = 'voice' end, " +
                     "GameSave = function() calls[#calls + 1] = 'save' end }");
        GameObject go = Make("Ceiling", null, typeof(ParticleSystem), typeof(BoxCollider), typeof(EffectTrigger));
        var ps = go.GetComponent<ParticleSystem>();
        ps.playOnAwake = false;
        go.SetActive(true);
        // With playOnAwake off, a first frame must leave the smoke idle, so the later play can
        // only come from the trigger.
        Host.Frame(1f / 30);
        Assert.False(ps.isPlaying);
        // The trigger is fired by message rather than physics. It must start the smoke and disable
        // its own BoxCollider, which keeps it from firing twice.
        go.SendMessage("OnTriggerEnter", Make("Player", null, typeof(BoxCollider)).GetComponent<Collider>());
        Assert.True(ps.isPlaying);
        Assert.False(go.GetComponent<BoxCollider>().enabled);
        AppFacade.Instance.GetManager<GameManager>("GameManager").GameSave();
        // 'voice' comes from the trigger's call into Lua, and 'save' comes from the C#
        // GameManager.GameSave forwarding to the Lua function.
        Assert.Equal(new object[] { "voice", "save" }, Values(lua, "calls"));
    }

    [Fact]
    public void BlindMethodPollsLuaUntilResThenCallsBackAndDestroys()
    {
        LuaScriptMgr lua = Lua();
        // poll returns a table whose res field BlindMethod keeps checking, and cb counts callbacks
        // in done.
        lua.DoString("state = { res = false } done = 0 function poll() return state end function cb() done = done + 1 end");
        GameObject go = Make("Blind", null, typeof(Test));
        go.SetActive(true);
        go.GetComponent<Test>().BlindMethod(lua.GetLuaFunction("poll"), lua.GetLuaFunction("cb"));
        Run(0.2f);
        Assert.True(go != null);
        Assert.Equal(0.0, lua["done"]);
        lua.DoString("state.res = true");
        Run(0.1f);
        // Unity's overloaded == reports the destroyed object as null, so this shows the callback
        // ran once and the object was destroyed.
        Assert.True(go == null);
        Assert.Equal(1.0, lua["done"]);
        // poll now returns nil, and the only check is that polling on that result logs no
        // exception.
        lua.DoString("function poll() end");
        go = Make("Quiet", null, typeof(Test));
        go.SetActive(true);
        go.GetComponent<Test>().BlindMethod(lua.GetLuaFunction("poll"), lua.GetLuaFunction("cb"));
        Run(0.1f);
        Assert.Empty(Host.Exceptions);
    }
}
