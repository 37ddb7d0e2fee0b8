/*
 * Exposes AnimationTest to Lua through LuaInterface. Register builds a method table and a field
 * table and passes them to LuaScriptMgr.RegisterLib under the name "AnimationTest", with
 * MonoBehaviour as the base type. Lua then calls the static callbacks with the target object at
 * stack index 1. The getters push OnStart or OnOver, and the setters assign a UnityEvent read from
 * the stack.
 */
using System;
using LuaInterface;

public class AnimationTestWrap
{
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateAnimationTest),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("OnStart", get_OnStart, set_OnStart),
			new LuaField("OnOver", get_OnOver, set_OnOver),
		};

		LuaScriptMgr.RegisterLib(L, "AnimationTest", typeof(AnimationTest), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateAnimationTest(System.IntPtr L)
	{
		// New always raises a Lua error instead of creating an instance.
		LuaDLL.luaL_error(L, "AnimationTest class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// The cached type that GetClassType pushes back to Lua.
	/// </summary>
	static Type classType = typeof(AnimationTest);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnStart(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AnimationTest obj = (AnimationTest)o;

		// A null result means index 1 is not a live AnimationTest. A table gets an unknown-member
		// error, and anything else gets the nil-index error. luaL_error does not return normally,
		// so the dereference below runs only with a non-null obj.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnStart");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnStart on a nil value");
			}
		}

		// One result is pushed, so the callback returns 1.
		LuaScriptMgr.PushObject(L, obj.OnStart);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnOver(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AnimationTest obj = (AnimationTest)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnOver");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnOver on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.OnOver);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnStart(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AnimationTest obj = (AnimationTest)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnStart");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnStart on a nil value");
			}
		}

		// The new value is read from index 3, after the object and the key, and is converted to
		// UnityEvent.
		obj.OnStart = (UnityEngine.Events.UnityEvent)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Events.UnityEvent));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnOver(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AnimationTest obj = (AnimationTest)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnOver");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnOver on a nil value");
			}
		}

		obj.OnOver = (UnityEngine.Events.UnityEvent)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Events.UnityEvent));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Values that are not a UnityEngine.Object become null through 'as'. Unity's == overload
		// then decides the result, so, for example, two such values compare equal and give true.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
