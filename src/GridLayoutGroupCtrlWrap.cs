/*
 * Exposes GridLayoutGroupCtrl to Lua scripts. Register gathers the method and field callbacks and
 * hands them to LuaScriptMgr.RegisterLib under the name GridLayoutGroupCtrl, with MonoBehaviour as
 * the base type. Each callback reads its arguments from the Lua stack, uses the C# object at index
 * 1 as the receiver, and returns how many values it pushed back to Lua.
 */
using LuaInterface;

public class GridLayoutGroupCtrlWrap
{
	/// <summary>
	/// Cached once and pushed back to Lua by GetClassType.
	/// </summary>
	private static System.Type classType = typeof(GridLayoutGroupCtrl);
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("Awake", new LuaInterface.LuaCSFunction(Awake)),
			new LuaMethod("SetGridLayoutGroup", new LuaInterface.LuaCSFunction(SetGridLayoutGroup)),
			new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateGridLayoutGroupCtrl)),
			new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)),
			new LuaMethod("__eq", new LuaInterface.LuaCSFunction(Lua_Eq)),
		};
		LuaField[] fields = new LuaField[]{
			new LuaField("Self", new LuaInterface.LuaCSFunction(get_Self), new LuaInterface.LuaCSFunction(set_Self)),
		};

		LuaScriptMgr.RegisterLib(L, "GridLayoutGroupCtrl", typeof(GridLayoutGroupCtrl), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateGridLayoutGroupCtrl(System.IntPtr L)
	{
		// luaL_error raises a Lua error, so calling New from Lua never creates an object.
		LuaInterface.LuaDLL.luaL_error(L, "GridLayoutGroupCtrl class does not have a constructor function");
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Self(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GridLayoutGroupCtrl obj = (GridLayoutGroupCtrl)o;
		// A missing receiver gets one of two messages: a plain table lacks this member, while
		// anything else is reported as indexing a nil value.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Self");
			else
				LuaDLL.luaL_error(L, "attempt to index Self on a nil value");
		}
		LuaScriptMgr.Push(L, obj.Self);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Self(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GridLayoutGroupCtrl obj = (GridLayoutGroupCtrl)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Self");
			else
				LuaDLL.luaL_error(L, "attempt to index Self on a nil value");
		}
		// The value is read from index 3 because Lua's __newindex passes the table, the key and
		// then the value; index 2 holds the name Self.
		obj.Self = (UnityEngine.UI.GridLayoutGroup)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.UI.GridLayoutGroup));
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Awake(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Called from Lua as obj:Awake(), so the receiver is the only argument.
		GridLayoutGroupCtrl obj = (GridLayoutGroupCtrl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GridLayoutGroupCtrl");
		obj.Awake();
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetGridLayoutGroup(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GridLayoutGroupCtrl obj = (GridLayoutGroupCtrl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GridLayoutGroupCtrl");
		// Index 2 is the flag in obj:SetGridLayoutGroup(flag), the first argument after the
		// receiver.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetGridLayoutGroup(arg0);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Casting with as turns any operand that is not a UnityEngine.Object into null before the
		// comparison.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		// Returns 1 because exactly one boolean result was pushed.
		return 1;
	}
}
