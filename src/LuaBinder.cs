using System;

public static class LuaBinder
{
	public static void Bind(IntPtr L)
	{
		GridLayoutGroupCtrlWrap.Register(L);
		HpBarWrap.Register(L);
		VoiceWrap.Register(L);
	}
}
