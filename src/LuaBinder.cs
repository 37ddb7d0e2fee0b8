using System;

public static class LuaBinder
{
	public static void Bind(IntPtr L)
	{
		BodyEffectsWrap.Register(L);
		HpBarWrap.Register(L);
		HpEffectWrap.Register(L);
		LaserRaycastWrap.Register(L);
		VoiceWrap.Register(L);
	}
}
