/// <summary>
/// Exposes the Unity component Voice to Lua as a library named "Voice" that inherits
/// MonoBehaviour's binding. Register must run against a Lua state before scripts can call these
/// functions. Each callback reads its arguments from the Lua stack, forwards the call to the Voice
/// instance and returns how many results it pushed.
/// </summary>
public class VoiceWrap
{
	private static System.Type classType = typeof(Voice);

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("play", new LuaInterface.LuaCSFunction(play)),
			new LuaMethod("Pause", new LuaInterface.LuaCSFunction(Pause)),
			new LuaMethod("UnPause", new LuaInterface.LuaCSFunction(UnPause)),
			new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateVoice)),
			new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)),
			new LuaMethod("__eq", new LuaInterface.LuaCSFunction(Lua_Eq)),
		};

		LuaField[] fields = new LuaField[]{
		};

		// The empty fields array means Lua sees no properties on Voice, only the methods listed
		// above.
		LuaScriptMgr.RegisterLib(L, "Voice", typeof(Voice), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateVoice(System.IntPtr L)
	{
		// luaL_error raises a Lua error, so calling Voice.New from Lua fails and the return below
		// is not reached.
		LuaInterface.LuaDLL.luaL_error(L, "Voice class does not have a constructor function");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int play(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The single argument is the self object, as when Lua calls v:play().
		Voice obj = (Voice)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Voice");
		obj.play();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Pause(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Voice obj = (Voice)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Voice");
		obj.Pause();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UnPause(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Voice obj = (Voice)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Voice");
		obj.UnPause();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// This uses UnityEngine.Object's overloaded equality, so a destroyed object compares equal
		// to nil.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
