/*
 * Exposes a MoveCtrol component to Lua under the table name "MoveCtrol", registered with
 * UnityEngine.MonoBehaviour as its base type. Register builds a method table and a property table
 * of static callbacks and hands both to LuaScriptMgr.RegisterLib. Each callback finds its target
 * object in Lua stack slot 1. Getters push one result, and setters read the new value from slot 3.
 * Lua functions assigned to the drag callbacks are wrapped in UnityAction closures, so the
 * component can invoke them later without knowing about Lua.
 */
using System;
using LuaInterface;

public class MoveCtrolWrap
{
	public static void Register(IntPtr L)
	{
		// Besides the plain methods, "__eq" is a metamethod, so Lua's == between two MoveCtrol
		// values is routed to Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetActive", new LuaCSFunction(SetActive)),
			new LuaMethod("New", new LuaCSFunction(_CreateMoveCtrol)),
			new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
			new LuaMethod("__eq", new LuaCSFunction(Lua_Eq))
		};

		// Each entry pairs a getter with a setter. These strings, including "pich", are the exact
		// keys Lua scripts must use.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("yaw", new LuaCSFunction(get_yaw), new LuaCSFunction(set_yaw)),
			new LuaField("pich", new LuaCSFunction(get_pich), new LuaCSFunction(set_pich)),
			new LuaField("speed", new LuaCSFunction(get_speed), new LuaCSFunction(set_speed)),
			new LuaField("enable", new LuaCSFunction(get_enable), new LuaCSFunction(set_enable)),
			new LuaField("OnDragStart", new LuaCSFunction(get_OnDragStart), new LuaCSFunction(set_OnDragStart)),
			new LuaField("OnDragEnd", new LuaCSFunction(get_OnDragEnd), new LuaCSFunction(set_OnDragEnd))
		};

		// After this call, Lua sees a "MoveCtrol" table whose methods and properties come from
		// regs and fields.
		LuaScriptMgr.RegisterLib(L, "MoveCtrol", typeof(MoveCtrol), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMoveCtrol(IntPtr L)
	{
		// Lua scripts cannot construct a MoveCtrol, so calling MoveCtrol.New() from Lua raises a
		// Lua error.
		LuaDLL.luaL_error(L, "MoveCtrol class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// This Type is cached once and pushed by GetClassType.
	/// </summary>
	private static Type classType = typeof(MoveCtrol);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_yaw(IntPtr L)
	{
		// This is the shared getter pattern: slot 1 holds the value being indexed, expected to be
		// a MoveCtrol instance.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveCtrol obj = (MoveCtrol)o;

		// A null target is split into two errors. A table in slot 1 means the name was looked up
		// on a table rather than on an instance, so it is reported as an unknown member. Anything
		// else is reported as indexing nil.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name yaw");
			else
				LuaDLL.luaL_error(L, "attempt to index yaw on a nil value");
		}

		// The getter leaves one value on the Lua stack, so it returns 1.
		LuaScriptMgr.Push(L, obj.yaw);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_pich(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveCtrol obj = (MoveCtrol)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name pich");
			else
				LuaDLL.luaL_error(L, "attempt to index pich on a nil value");
		}

		LuaScriptMgr.Push(L, obj.pich);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_speed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveCtrol obj = (MoveCtrol)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name speed");
			else
				LuaDLL.luaL_error(L, "attempt to index speed on a nil value");
		}

		LuaScriptMgr.Push(L, obj.speed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_enable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveCtrol obj = (MoveCtrol)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name enable");
			else
				LuaDLL.luaL_error(L, "attempt to index enable on a nil value");
		}

		LuaScriptMgr.Push(L, obj.enable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnDragStart(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveCtrol obj = (MoveCtrol)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name OnDragStart");
			else
				LuaDLL.luaL_error(L, "attempt to index OnDragStart on a nil value");
		}

		LuaScriptMgr.Push(L, obj.OnDragStart);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnDragEnd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveCtrol obj = (MoveCtrol)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name OnDragEnd");
			else
				LuaDLL.luaL_error(L, "attempt to index OnDragEnd on a nil value");
		}

		LuaScriptMgr.Push(L, obj.OnDragEnd);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_yaw(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveCtrol obj = (MoveCtrol)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name yaw");
			else
				LuaDLL.luaL_error(L, "attempt to index yaw on a nil value");
		}

		// Slot 2 holds the property key and slot 3 holds the assigned value, which is fetched as a
		// UnityEngine.Transform.
		obj.yaw = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pich(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveCtrol obj = (MoveCtrol)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name pich");
			else
				LuaDLL.luaL_error(L, "attempt to index pich on a nil value");
		}

		obj.pich = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_speed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveCtrol obj = (MoveCtrol)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name speed");
			else
				LuaDLL.luaL_error(L, "attempt to index speed on a nil value");
		}

		// Lua numbers arrive as doubles and are narrowed to float. For example, assigning 0.1
		// stores the nearest float, about 0.100000001.
		obj.speed = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_enable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveCtrol obj = (MoveCtrol)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name enable");
			else
				LuaDLL.luaL_error(L, "attempt to index enable on a nil value");
		}

		// The Lua value in slot 3 is read as a C# bool and stored on the component.
		obj.enable = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnDragStart(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveCtrol obj = (MoveCtrol)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name OnDragStart");
			else
				LuaDLL.luaL_error(L, "attempt to index OnDragStart on a nil value");
		}

		// The type of the assigned value picks how the callback is stored: a real Lua function
		// takes the wrapping path, and anything else takes the delegate path.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 // A value that is not a Lua function is taken as an existing .NET UnityAction
			 // delegate, for example one obtained from C# code.
			 obj.OnDragStart = (UnityEngine.Events.UnityAction)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Events.UnityAction));
		}
		else
		{
			// The closure keeps the LuaFunction reference. Each time the component invokes
			// OnDragStart, the Lua function is called with no arguments.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnDragStart = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnDragEnd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveCtrol obj = (MoveCtrol)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name OnDragEnd");
			else
				LuaDLL.luaL_error(L, "attempt to index OnDragEnd on a nil value");
		}

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 obj.OnDragEnd = (UnityEngine.Events.UnityAction)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Events.UnityAction));
		}
		else
		{
			// This works the same as OnDragStart: the Lua function is wrapped so that invoking
			// OnDragEnd calls it with no arguments.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnDragEnd = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetActive(IntPtr L)
	{
		// Exactly two stack values are required: the instance (as in obj:SetActive(true)) and the
		// bool flag.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Slot 1 is checked and cast as the MoveCtrol self object before the flag is read.
		MoveCtrol obj = (MoveCtrol)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MoveCtrol");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetActive(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// "as" yields null for values that are not Unity objects. Unity's overloaded == also
		// treats a destroyed object as equal to null. So two references to the same live component
		// compare true, and a destroyed component compares equal to a non-Unity value.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
