using UnityEngine;
using Xunit;

public class LuaTests : World
{
    [Fact]
    public void LuaDrivesComponentsThroughTheirWraps()
    {
        LuaScriptMgr lua = Lua();
        GameObject go = Make("Bar", null, typeof(HpBar), typeof(AudioSource), typeof(Voice));
        go.SetActive(true);
        var bar = go.GetComponent<HpBar>();
        lua["bar"] = bar;
        lua["voice"] = go.GetComponent<Voice>();
        lua["other"] = Make("Other", null, typeof(Voice)).GetComponent<Voice>();
        object[] r = lua.DoString(@"
            bar.m_maxHp = 200
            bar:SetMaxHp(150)
            voice:play()
            return bar.m_maxHp, bar.m_isAutoHide, Voice.GetClassType(), voice == voice, voice == other, voice ~= nil");
        Assert.Equal(new object[] { 150.0, bar.m_isAutoHide, typeof(Voice), true, false, true }, r);
        Assert.Equal(150, bar.m_maxHp);
        Assert.True(go.GetComponent<AudioSource>().isPlaying);
    }
}
