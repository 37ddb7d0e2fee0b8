/*
 * Exposes the Unity component ListEffectCtrl to Lua by registering three methods, a disabled
 * constructor, a type query, an equality metamethod and three field accessors with LuaScriptMgr,
 * with MonoBehaviour as the base type. Each callback reads the instance from Lua stack slot 1 and
 * any arguments from the slots after it, calls the matching C# member, pushes any result and
 * returns how many values it pushed. All six field accessors share the same null guard, which
 * raises a Lua error whose wording depends on whether slot 1 holds a table.
 */
using System;
using LuaInterface;

public class ListEffectCtrlWrap
{
	public static void Register(IntPtr L)
	{
		// Lua-visible names map to callbacks here; "New" is routed to a function that only raises
		// an error, and "__eq" supplies the equality metamethod.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("ExchangeWeaponPos", ExchangeWeaponPos),
			new LuaMethod("GetContentPosition", GetContentPosition),
			new LuaMethod("GetMaxSizeAndPlay", GetMaxSizeAndPlay),
			new LuaMethod("New", _CreateListEffectCtrl),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each entry pairs a getter with a setter under the exact C# member name, so Lua reads and
		// writes go straight to the component's fields.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("scrollRect", get_scrollRect, set_scrollRect),
			new LuaField("m_lmUp", get_m_lmUp, set_m_lmUp),
			new LuaField("m_lmDown", get_m_lmDown, set_m_lmDown),
		};

		LuaScriptMgr.RegisterLib(L, "ListEffectCtrl", typeof(ListEffectCtrl), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateListEffectCtrl(IntPtr L)
	{
		// luaL_error raises a Lua error and does not return normally, so the return below exists
		// only because the method must return an int.
		LuaDLL.luaL_error(L, "ListEffectCtrl class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Cached once and pushed by GetClassType, so repeated calls push the same Type object.
	/// </summary>
	static Type classType = typeof(ListEffectCtrl);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_scrollRect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ListEffectCtrl obj = (ListEffectCtrl)o;

		// A table in slot 1 that maps to no object gets "unknown member name"; any other value,
		// such as nil, gets "attempt to index". Either error stops execution, so obj is never
		// dereferenced while null.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name scrollRect");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index scrollRect on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.scrollRect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_lmUp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ListEffectCtrl obj = (ListEffectCtrl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_lmUp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_lmUp on a nil value");
			}
		}

		LuaScriptMgr.PushValue(L, obj.m_lmUp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_lmDown(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ListEffectCtrl obj = (ListEffectCtrl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_lmDown");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_lmDown on a nil value");
			}
		}

		LuaScriptMgr.PushValue(L, obj.m_lmDown);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_scrollRect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ListEffectCtrl obj = (ListEffectCtrl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name scrollRect");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index scrollRect on a nil value");
			}
		}

		// The new value comes from slot 3; slot 2 sits between the instance and the value and is
		// not read here.
		obj.scrollRect = (UnityEngine.UI.ScrollRect)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.UI.ScrollRect));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_lmUp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ListEffectCtrl obj = (ListEffectCtrl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_lmUp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_lmUp on a nil value");
			}
		}

		// Unlike scrollRect, which is fetched with GetUnityObject, ListMove values are read with
		// GetNetObject.
		obj.m_lmUp = (ListMove)LuaScriptMgr.GetNetObject(L, 3, typeof(ListMove));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_lmDown(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ListEffectCtrl obj = (ListEffectCtrl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_lmDown");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_lmDown on a nil value");
			}
		}

		obj.m_lmDown = (ListMove)LuaScriptMgr.GetNetObject(L, 3, typeof(ListMove));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ExchangeWeaponPos(IntPtr L)
	{
		// Overloads are chosen by argument count and then by type. The pair of RectTransforms is
		// tested first, so a call with two RectTransforms never falls into the int branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(ListEffectCtrl), typeof(UnityEngine.RectTransform), typeof(UnityEngine.RectTransform)))
		{
			ListEffectCtrl obj = (ListEffectCtrl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ListEffectCtrl");
			UnityEngine.RectTransform arg0 = (UnityEngine.RectTransform)LuaScriptMgr.GetLuaObject(L, 2);
			UnityEngine.RectTransform arg1 = (UnityEngine.RectTransform)LuaScriptMgr.GetLuaObject(L, 3);
			obj.ExchangeWeaponPos(arg0,arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(ListEffectCtrl), typeof(UnityEngine.RectTransform), typeof(int)))
		{
			ListEffectCtrl obj = (ListEffectCtrl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ListEffectCtrl");
			UnityEngine.RectTransform arg0 = (UnityEngine.RectTransform)LuaScriptMgr.GetLuaObject(L, 2);
			// The Lua number is a double; the C# cast truncates toward zero, so 2.7 would become
			// 2.
			int arg1 = (int)LuaDLL.lua_tonumber(L, 3);
			obj.ExchangeWeaponPos(arg0,arg1);
			return 0;
		}
		else
		{
			// Any other count or type combination, for example two arguments or a string in slot
			// 3, ends here with an error.
			LuaDLL.luaL_error(L, "invalid arguments to method: ListEffectCtrl.ExchangeWeaponPos");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetContentPosition(IntPtr L)
	{
		// Exactly two slots are required: the instance and the string argument.
		LuaScriptMgr.CheckArgsCount(L, 2);
		ListEffectCtrl obj = (ListEffectCtrl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ListEffectCtrl");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.Vector2 o = obj.GetContentPosition(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMaxSizeAndPlay(IntPtr L)
	{
		// Only the instance is expected; the call returns nothing to Lua.
		LuaScriptMgr.CheckArgsCount(L, 1);
		ListEffectCtrl obj = (ListEffectCtrl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ListEffectCtrl");
		obj.GetMaxSizeAndPlay();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as casts give null for values that are not UnityEngine.Object. Unity's overloaded ==
		// also treats a destroyed object as equal to null, so two such values compare true.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
