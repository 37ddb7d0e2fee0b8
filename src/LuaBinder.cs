using System;

public static class LuaBinder
{
	public static void Bind(IntPtr L)
	{
		BornManagerWrap.Register(L);
		HpBarWrap.Register(L);
		ListEffectCtrlWrap.Register(L);
		VoiceWrap.Register(L);
	}
}
