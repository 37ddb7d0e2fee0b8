/*
 * Calls Register on each listed Wrap class with the same Lua state pointer L, one after another in
 * the listed order.
 */
using System;

public static class LuaBinder
{
	public static void Bind(IntPtr L)
	{
		AnimationTestWrap.Register(L);
		BodyEffectsWrap.Register(L);
		BornManagerWrap.Register(L);
		CamControlWrap.Register(L);
		GridLayoutGroupCtrlWrap.Register(L);
		GuideJoystickCtrlWrap.Register(L);
		HpBarWrap.Register(L);
		HpEffectWrap.Register(L);
		LaserRaycastWrap.Register(L);
		ListEffectCtrlWrap.Register(L);
		MoveControlWrap.Register(L);
		MoveCtrolWrap.Register(L);
		ScrollRectContentPostionCtlWrap.Register(L);
		SimpleFramework_Manager_SDKManagerWrap.Register(L);
		SoldierControlWrap.Register(L);
		SoldierPeerControlWrap.Register(L);
		VoiceWrap.Register(L);
	}
}
