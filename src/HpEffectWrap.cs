/*
 * Exposes the HpEffect component to Lua through LuaInterface. Register puts a method table and a
 * field accessor table under the Lua name "HpEffect". Each callback takes the Lua state, reads its
 * arguments from the stack (the HpEffect instance is at index 1), calls the matching C# member and
 * returns how many values it pushed back. Every field getter and setter first runs the same null
 * check, which raises a Lua error naming the field. Lua scripts cannot create instances, because
 * "New" only raises an error.
 */
using LuaInterface;

public class HpEffectWrap
{
	/// <summary>
	/// Cached Type object that GetClassType pushes to Lua.
	/// </summary>
	private static System.Type classType = typeof(HpEffect);

	public static void Register(System.IntPtr L)
	{
		// Each entry binds a Lua-visible key to a callback. "New" maps to a stub that always
		// errors, and "__eq" is installed as the equality metamethod.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetMax", SetMax),
			new LuaMethod("SetHp", SetHp),
			new LuaMethod("SlideUpdate", SlideUpdate),
			new LuaMethod("Play", Play),
			new LuaMethod("Reset", Reset),
			new LuaMethod("New", _CreateHpEffect),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each Lua field pairs a getter and a setter, so reading or assigning obj.name in Lua runs
		// these callbacks rather than touching the field directly.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("dta", get_dta, set_dta),
			new LuaField("bottom", get_bottom, set_bottom),
			new LuaField("top", get_top, set_top),
			new LuaField("effect", get_effect, set_effect),
			new LuaField("maxItems", get_maxItems, set_maxItems),
			new LuaField("hpItems", get_hpItems, set_hpItems),
		};

		// MonoBehaviour is passed as the base type of the registered library.
		LuaScriptMgr.RegisterLib(L, "HpEffect", typeof(HpEffect), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateHpEffect(System.IntPtr L)
	{
		// luaL_error raises a Lua error; the return statement only satisfies the method's int
		// signature.
		LuaDLL.luaL_error(L, "HpEffect class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		// The return value is the number of results pushed onto the Lua stack, here one Type.
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_dta(System.IntPtr L)
	{
		// Index 1 holds the value being indexed. The cast succeeds for null, so an unresolved
		// object reaches the check below as null.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpEffect obj = (HpEffect)o;

		// The error text depends on what sat at index 1. A table there means a member name could
		// not be resolved, while nil or any other value gets the "nil value" message.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name dta");
			else
				LuaDLL.luaL_error(L, "attempt to index dta on a nil value");
		}

		// Pushes the DOTweenAnimation reference and reports one result.
		LuaScriptMgr.Push(L, obj.dta);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_bottom(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpEffect obj = (HpEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name bottom");
			else
				LuaDLL.luaL_error(L, "attempt to index bottom on a nil value");
		}

		// Same lookup and error pattern as get_dta, but for the bottom Image.
		LuaScriptMgr.Push(L, obj.bottom);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_top(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpEffect obj = (HpEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name top");
			else
				LuaDLL.luaL_error(L, "attempt to index top on a nil value");
		}

		LuaScriptMgr.Push(L, obj.top);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_effect(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpEffect obj = (HpEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name effect");
			else
				LuaDLL.luaL_error(L, "attempt to index effect on a nil value");
		}

		LuaScriptMgr.Push(L, obj.effect);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_maxItems(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpEffect obj = (HpEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name maxItems");
			else
				LuaDLL.luaL_error(L, "attempt to index maxItems on a nil value");
		}

		// Pushes the maxItems Transform, with the same null handling as the other getters.
		LuaScriptMgr.Push(L, obj.maxItems);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_hpItems(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpEffect obj = (HpEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name hpItems");
			else
				LuaDLL.luaL_error(L, "attempt to index hpItems on a nil value");
		}

		LuaScriptMgr.Push(L, obj.hpItems);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_dta(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpEffect obj = (HpEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name dta");
			else
				LuaDLL.luaL_error(L, "attempt to index dta on a nil value");
		}

		// In a Lua assignment obj.dta = v, index 2 holds the key and index 3 holds the new value.
		// GetUnityObject converts that value to the requested type. Zero results are returned
		// because an assignment yields nothing.
		obj.dta = (DG.Tweening.DOTweenAnimation)LuaScriptMgr.GetUnityObject(L, 3, typeof(DG.Tweening.DOTweenAnimation));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_bottom(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpEffect obj = (HpEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name bottom");
			else
				LuaDLL.luaL_error(L, "attempt to index bottom on a nil value");
		}

		obj.bottom = (UnityEngine.UI.Image)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.UI.Image));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_top(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpEffect obj = (HpEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name top");
			else
				LuaDLL.luaL_error(L, "attempt to index top on a nil value");
		}

		obj.top = (UnityEngine.UI.Image)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.UI.Image));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_effect(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpEffect obj = (HpEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name effect");
			else
				LuaDLL.luaL_error(L, "attempt to index effect on a nil value");
		}

		obj.effect = (UnityEngine.UI.Image)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.UI.Image));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_maxItems(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpEffect obj = (HpEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name maxItems");
			else
				LuaDLL.luaL_error(L, "attempt to index maxItems on a nil value");
		}

		// Same setter pattern, storing a Transform read from stack index 3.
		obj.maxItems = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_hpItems(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpEffect obj = (HpEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name hpItems");
			else
				LuaDLL.luaL_error(L, "attempt to index hpItems on a nil value");
		}

		obj.hpItems = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetMax(System.IntPtr L)
	{
		// Two arguments means the instance plus one number, as in a colon call obj:SetMax(n).
		LuaScriptMgr.CheckArgsCount(L, 2);
		HpEffect obj = (HpEffect)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HpEffect");
		// Casting to int drops the fractional part, so 7.9 from Lua becomes 7 and -2.5 becomes -2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetMax(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetHp(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HpEffect obj = (HpEffect)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HpEffect");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetHp(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SlideUpdate(System.IntPtr L)
	{
		// Only the instance is expected, so a call with any extra argument fails the count check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		HpEffect obj = (HpEffect)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HpEffect");
		obj.SlideUpdate();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Play(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HpEffect obj = (HpEffect)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HpEffect");
		// The Lua number is narrowed to float before Play receives it.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.Play(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Reset(System.IntPtr L)
	{
		// Reset takes one numeric argument besides the instance, so it needs two stack slots just
		// like Play.
		LuaScriptMgr.CheckArgsCount(L, 2);
		HpEffect obj = (HpEffect)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HpEffect");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.Reset(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as cast gives null for any value that is not a UnityEngine.Object. Two such values,
		// for example two plain numbers, therefore both become null and compare equal.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// This uses UnityEngine.Object's == operator, so it compares Unity objects rather than
		// plain C# references.
		bool o = obj1 == obj2;
		// Pushes the comparison result as a single Lua boolean.
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
