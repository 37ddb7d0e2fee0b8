using System;

public static class LuaBinder
{
	public static void Bind(IntPtr L)
	{
		AnimationTestWrap.Register(L);
		BodyEffectsWrap.Register(L);
		BornManagerWrap.Register(L);
		GridLayoutGroupCtrlWrap.Register(L);
		HpBarWrap.Register(L);
		HpEffectWrap.Register(L);
		LaserRaycastWrap.Register(L);
		ListEffectCtrlWrap.Register(L);
		ScrollRectContentPostionCtlWrap.Register(L);
		SimpleFramework_Manager_SDKManagerWrap.Register(L);
		VoiceWrap.Register(L);
	}
}
