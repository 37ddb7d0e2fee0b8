/*
 * Exposes a GuideJoystickCtrl component to Lua scripts as a library named GuideJoystickCtrl.
 * Register builds one table of callable methods and one of get/set field pairs and passes both,
 * with MonoBehaviour as the parent type, to LuaScriptMgr.RegisterLib. Each callback takes the Lua
 * state, reads its arguments from the Lua stack, and returns the number of values it pushed back.
 * Instance members first resolve the object in stack slot 1. Setters read the new value from slot
 * 3.
 */
using System;
using LuaInterface;

public class GuideJoystickCtrlWrap
{
	public static void Register(IntPtr L)
	{
		// Lua-visible names map to the callbacks below. The entry "New" maps to a callback that
		// only raises an error, and "__eq" supplies equality for wrapped objects.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
			new LuaMethod("HideBothJoystick", HideBothJoystick),
			new LuaMethod("OnlyShowLeftJoystick", OnlyShowLeftJoystick),
			new LuaMethod("LeftOnlyShow_RightShowAndEnable", LeftOnlyShow_RightShowAndEnable),
			new LuaMethod("ShowBothJoystick", ShowBothJoystick),
			new LuaMethod("ShowBothJoystick_Disable", ShowBothJoystick_Disable),
			new LuaMethod("GuideGameResume", GuideGameResume),
			new LuaMethod("ShowBothJoystick_Introduce", ShowBothJoystick_Introduce),
			new LuaMethod("New", _CreateGuideJoystickCtrl),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each field pairs a getter and a setter under the Lua name. Instance is static, so its
		// accessors do not need an object in slot 1.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, set_Instance),
			new LuaField("m_camctrl", get_m_camctrl, set_m_camctrl),
			new LuaField("sc", get_sc, set_sc),
			new LuaField("m_tGuidePanel", get_m_tGuidePanel, set_m_tGuidePanel),
			new LuaField("m_imgMask", get_m_imgMask, set_m_imgMask),
		};

		// Passing MonoBehaviour as the base type lets names not listed here resolve through the
		// base type's registration.
		LuaScriptMgr.RegisterLib(L, "GuideJoystickCtrl", typeof(GuideJoystickCtrl), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateGuideJoystickCtrl(IntPtr L)
	{
		// Raises a Lua error for any GuideJoystickCtrl.New call from Lua, so scripts must obtain
		// an instance some other way, such as the Instance field.
		LuaDLL.luaL_error(L, "GuideJoystickCtrl class does not have a constructor function");
		// Not reached in practice, because luaL_error raises a Lua error; the return only
		// satisfies the delegate signature.
		return 0;
	}

	/// <summary>
	/// Cached once, so GetClassType pushes the same Type object on every call.
	/// </summary>
	static Type classType = typeof(GuideJoystickCtrl);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		// One value, the Type, was pushed.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		// Reads the static field, so no object argument is checked; a null Instance is pushed
		// as-is.
		LuaScriptMgr.Push(L, GuideJoystickCtrl.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_camctrl(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// GetLuaObject returns null when slot 1 holds no mapped C# object, and the cast then gives
		// null.
		GuideJoystickCtrl obj = (GuideJoystickCtrl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table in slot 1 that maps to no GuideJoystickCtrl means the caller used a name
			// this wrapper does not know. Any other value, such as nil, is reported as indexing a
			// nil value.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_camctrl");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_camctrl on a nil value");
			}
		}

		// Reached only with a non-null obj, since both branches above raise a Lua error.
		LuaScriptMgr.Push(L, obj.m_camctrl);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuideJoystickCtrl obj = (GuideJoystickCtrl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sc");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sc on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.sc);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_tGuidePanel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuideJoystickCtrl obj = (GuideJoystickCtrl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_tGuidePanel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_tGuidePanel on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_tGuidePanel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_imgMask(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuideJoystickCtrl obj = (GuideJoystickCtrl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_imgMask");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_imgMask on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_imgMask);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Instance(IntPtr L)
	{
		// Slot 3 holds the assigned value. GetUnityObject converts it to the requested Unity type
		// before it replaces the static Instance.
		GuideJoystickCtrl.Instance = (GuideJoystickCtrl)LuaScriptMgr.GetUnityObject(L, 3, typeof(GuideJoystickCtrl));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_camctrl(IntPtr L)
	{
		// Uses the same null-object checks as the getters, so an assignment on nil or on an
		// unmapped table fails before slot 3 is read.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuideJoystickCtrl obj = (GuideJoystickCtrl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_camctrl");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_camctrl on a nil value");
			}
		}

		// Only the value is converted to CamControl; slot 1 is used solely to find the target
		// object.
		obj.m_camctrl = (CamControl)LuaScriptMgr.GetUnityObject(L, 3, typeof(CamControl));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuideJoystickCtrl obj = (GuideJoystickCtrl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sc");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sc on a nil value");
			}
		}

		// Stores a SoldierControl taken from slot 3 on the resolved component.
		obj.sc = (SoldierControl)LuaScriptMgr.GetUnityObject(L, 3, typeof(SoldierControl));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_tGuidePanel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuideJoystickCtrl obj = (GuideJoystickCtrl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_tGuidePanel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_tGuidePanel on a nil value");
			}
		}

		// Stores a Transform taken from slot 3 on the resolved component.
		obj.m_tGuidePanel = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_imgMask(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuideJoystickCtrl obj = (GuideJoystickCtrl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_imgMask");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_imgMask on a nil value");
			}
		}

		// Stores a UnityEngine.UI.Image taken from slot 3 on the resolved component.
		obj.m_imgMask = (UnityEngine.UI.Image)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.UI.Image));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		// Exactly one argument, the self object, is accepted. Scripts must use colon syntax, as in
		// ctrl:Init(), so the component lands in slot 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetUnityObjectSelf resolves slot 1 as the component, using the type name for its error
		// message.
		GuideJoystickCtrl obj = (GuideJoystickCtrl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GuideJoystickCtrl");
		obj.Init();
		// The wrapped method returns nothing, so zero results are pushed.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HideBothJoystick(IntPtr L)
	{
		// The joystick display wrappers below share this shape: check for a single self argument,
		// resolve the component, and call the same-named method with no arguments.
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuideJoystickCtrl obj = (GuideJoystickCtrl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GuideJoystickCtrl");
		obj.HideBothJoystick();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnlyShowLeftJoystick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuideJoystickCtrl obj = (GuideJoystickCtrl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GuideJoystickCtrl");
		obj.OnlyShowLeftJoystick();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LeftOnlyShow_RightShowAndEnable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuideJoystickCtrl obj = (GuideJoystickCtrl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GuideJoystickCtrl");
		obj.LeftOnlyShow_RightShowAndEnable();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowBothJoystick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuideJoystickCtrl obj = (GuideJoystickCtrl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GuideJoystickCtrl");
		obj.ShowBothJoystick();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowBothJoystick_Disable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuideJoystickCtrl obj = (GuideJoystickCtrl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GuideJoystickCtrl");
		obj.ShowBothJoystick_Disable();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GuideGameResume(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuideJoystickCtrl obj = (GuideJoystickCtrl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GuideJoystickCtrl");
		obj.GuideGameResume();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowBothJoystick_Introduce(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuideJoystickCtrl obj = (GuideJoystickCtrl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GuideJoystickCtrl");
		obj.ShowBothJoystick_Introduce();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		// Lua passes both operands of == to __eq, so exactly two are required.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		// The as-casts turn any non-Unity value into null. For example, two plain Lua tables both
		// become null and compare as true.
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// This uses UnityEngine.Object's overloaded ==. That operator compares identity and treats
		// a destroyed object as equal to null.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		// One boolean result is pushed back to Lua.
		return 1;
	}
}
