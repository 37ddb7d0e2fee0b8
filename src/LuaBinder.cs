using System;

public static class LuaBinder
{
	public static void Bind(IntPtr L)
	{
		CamControlWrap.Register(L);
		GuideJoystickCtrlWrap.Register(L);
		HpBarWrap.Register(L);
		MoveControlWrap.Register(L);
		MoveCtrolWrap.Register(L);
		SoldierControlWrap.Register(L);
		SoldierPeerControlWrap.Register(L);
		VoiceWrap.Register(L);
	}
}
