using System;

public static class LuaBinder
{
	public static void Bind(IntPtr L)
	{
		HpBarWrap.Register(L);
		VoiceWrap.Register(L);
	}
}
