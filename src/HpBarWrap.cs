/*
 * Exposes the HpBar component to Lua scripts. Register builds a table of callable methods and a
 * table of field accessors, then passes both to LuaScriptMgr.RegisterLib under the Lua name HpBar,
 * with MonoBehaviour as the base type. Each callback gets the Lua state, reads its arguments from
 * the Lua stack and converts them to C# types, then acts on the HpBar found at stack slot 1. It
 * returns the number of values it pushed back. Field getters push one value; setters push none and
 * take the new value from slot 3.
 */
using System;
using LuaInterface;

public class HpBarWrap
{
	/// <summary>
	/// Pushed by GetClassType; stored statically so every call hands back the same Type object.
	/// </summary>
	private static Type classType = typeof(HpBar);

	/// <summary>
	/// The strings in both arrays are the names Lua code uses. Renaming a C# member changes neither
	/// these strings nor the callbacks they point to, so both sides must be edited together.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// "__eq" is the name Lua looks up for its == operator, so this entry routes == on HpBar
		// values to Lua_Eq instead of the other methods listed here.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetMaxHp", new LuaCSFunction(SetMaxHp)),
			new LuaMethod("SetCurHp", new LuaCSFunction(SetCurHp)),
			new LuaMethod("GotDamage", new LuaCSFunction(GotDamage)),
			new LuaMethod("New", new LuaCSFunction(_CreateHpBar)),
			new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
			new LuaMethod("__eq", new LuaCSFunction(Lua_Eq))
		};
		// All sixteen entries supply both a getter and a setter, so each listed field can be read
		// and assigned from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("m_hpSlider", new LuaCSFunction(get_m_hpSlider), new LuaCSFunction(set_m_hpSlider)),
			new LuaField("m_damageSlider", new LuaCSFunction(get_m_damageSlider), new LuaCSFunction(set_m_damageSlider)),
			new LuaField("m_splashSlider", new LuaCSFunction(get_m_splashSlider), new LuaCSFunction(set_m_splashSlider)),
			new LuaField("m_isAutoHide", new LuaCSFunction(get_m_isAutoHide), new LuaCSFunction(set_m_isAutoHide)),
			new LuaField("m_isHideWhenDamaged", new LuaCSFunction(get_m_isHideWhenDamaged), new LuaCSFunction(set_m_isHideWhenDamaged)),
			new LuaField("m_autoHideDelay", new LuaCSFunction(get_m_autoHideDelay), new LuaCSFunction(set_m_autoHideDelay)),
			new LuaField("m_autoHideTime", new LuaCSFunction(get_m_autoHideTime), new LuaCSFunction(set_m_autoHideTime)),
			new LuaField("m_damageAnimSpeed", new LuaCSFunction(get_m_damageAnimSpeed), new LuaCSFunction(set_m_damageAnimSpeed)),
			new LuaField("m_splashTime", new LuaCSFunction(get_m_splashTime), new LuaCSFunction(set_m_splashTime)),
			new LuaField("m_splashStartAlpha", new LuaCSFunction(get_m_splashStartAlpha), new LuaCSFunction(set_m_splashStartAlpha)),
			new LuaField("m_splashEndAlpha", new LuaCSFunction(get_m_splashEndAlpha), new LuaCSFunction(set_m_splashEndAlpha)),
			new LuaField("m_damageDelayTime", new LuaCSFunction(get_m_damageDelayTime), new LuaCSFunction(set_m_damageDelayTime)),
			new LuaField("m_maxHp", new LuaCSFunction(get_m_maxHp), new LuaCSFunction(set_m_maxHp)),
			new LuaField("TestDamage", new LuaCSFunction(get_TestDamage), new LuaCSFunction(set_TestDamage)),
			new LuaField("TestAddHp", new LuaCSFunction(get_TestAddHp), new LuaCSFunction(set_TestAddHp)),
			new LuaField("m_curHP", new LuaCSFunction(get_m_curHP), new LuaCSFunction(set_m_curHP))
		};

		// The final argument records MonoBehaviour as HpBar's base type alongside the method and
		// field tables.
		LuaScriptMgr.RegisterLib(L, "HpBar", typeof(HpBar), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	/// <summary>
	/// MonoPInvokeCallback lets this static method be handed to native Lua as a function pointer on
	/// ahead-of-time platforms such as iOS; every callback below carries it for the same reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateHpBar(IntPtr L)
	{
		// Raising an error makes HpBar.New() fail in Lua, so scripts must work with HpBar
		// instances that C# hands them rather than building their own.
		LuaDLL.luaL_error(L, "HpBar class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the HpBar Type; returning 1 tells Lua that one result sits on the stack.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_hpSlider(IntPtr L)
	{
		// Slot 1 holds the value being indexed. The field is fixed by which getter was registered,
		// so the key in slot 2 is never read.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// The cast throws InvalidCastException if slot 1 maps to a C# object of another type, and
		// gives null when GetLuaObject returns null.
		HpBar obj = (HpBar)o;

		// Checking for null here turns a bad receiver into a Lua error with a readable message
		// instead of a NullReferenceException on the field access below.
		if (obj == null)
		{
			// The Lua type of slot 1 only picks the message: a table means the name was looked up
			// on something that is not a wrapped HpBar, and anything else is reported as indexing
			// nil.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name m_hpSlider");
			}
			else
			{
                 LuaDLL.luaL_error(L, "attempt to index m_hpSlider on a nil value");
			}
		}

		// Pushes the slider reference itself, so Lua gets the same Slider object the component
		// holds, not a snapshot of its value.
		LuaScriptMgr.Push(L, obj.m_hpSlider);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_damageSlider(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpBar obj = (HpBar)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name m_damageSlider");
			}
			else
			{
                 LuaDLL.luaL_error(L, "attempt to index m_damageSlider on a nil value");
			}
		}

		// Same pattern as get_m_hpSlider; only the field read and the member name in the messages
		// differ.
		LuaScriptMgr.Push(L, obj.m_damageSlider);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_splashSlider(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpBar obj = (HpBar)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name m_splashSlider");
			}
			else
			{
                 LuaDLL.luaL_error(L, "attempt to index m_splashSlider on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_splashSlider);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_isAutoHide(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpBar obj = (HpBar)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name m_isAutoHide");
			}
			else
			{
                 LuaDLL.luaL_error(L, "attempt to index m_isAutoHide on a nil value");
			}
		}

		// A C# bool reaches Lua as a Lua boolean, so scripts test it with if, not by comparing
		// with 0 or 1.
		LuaScriptMgr.Push(L, obj.m_isAutoHide);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_isHideWhenDamaged(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpBar obj = (HpBar)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name m_isHideWhenDamaged");
			}
			else
			{
                 LuaDLL.luaL_error(L, "attempt to index m_isHideWhenDamaged on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_isHideWhenDamaged);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_autoHideDelay(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpBar obj = (HpBar)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name m_autoHideDelay");
			}
			else
			{
                 LuaDLL.luaL_error(L, "attempt to index m_autoHideDelay on a nil value");
			}
		}

		// The float is widened when pushed, so a stored 0.1f reads back in Lua as about
		// 0.100000001490116 rather than exactly 0.1.
		LuaScriptMgr.Push(L, obj.m_autoHideDelay);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_autoHideTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpBar obj = (HpBar)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name m_autoHideTime");
			}
			else
			{
                 LuaDLL.luaL_error(L, "attempt to index m_autoHideTime on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_autoHideTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_damageAnimSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpBar obj = (HpBar)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name m_damageAnimSpeed");
			}
			else
			{
                 LuaDLL.luaL_error(L, "attempt to index m_damageAnimSpeed on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_damageAnimSpeed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_splashTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpBar obj = (HpBar)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name m_splashTime");
			}
			else
			{
                 LuaDLL.luaL_error(L, "attempt to index m_splashTime on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_splashTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_splashStartAlpha(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpBar obj = (HpBar)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name m_splashStartAlpha");
			}
			else
			{
                 LuaDLL.luaL_error(L, "attempt to index m_splashStartAlpha on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_splashStartAlpha);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_splashEndAlpha(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpBar obj = (HpBar)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name m_splashEndAlpha");
			}
			else
			{
                 LuaDLL.luaL_error(L, "attempt to index m_splashEndAlpha on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_splashEndAlpha);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_damageDelayTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpBar obj = (HpBar)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name m_damageDelayTime");
			}
			else
			{
                 LuaDLL.luaL_error(L, "attempt to index m_damageDelayTime on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_damageDelayTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_maxHp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpBar obj = (HpBar)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name m_maxHp");
			}
			else
			{
                 LuaDLL.luaL_error(L, "attempt to index m_maxHp on a nil value");
			}
		}

		// m_maxHp is an int, so Lua always sees a whole number here; 100 reads back as 100.
		LuaScriptMgr.Push(L, obj.m_maxHp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TestDamage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpBar obj = (HpBar)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name TestDamage");
			}
			else
			{
                 LuaDLL.luaL_error(L, "attempt to index TestDamage on a nil value");
			}
		}

		// TestDamage is an int and is pushed the same way as m_maxHp.
		LuaScriptMgr.Push(L, obj.TestDamage);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TestAddHp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpBar obj = (HpBar)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name TestAddHp");
			}
			else
			{
                 LuaDLL.luaL_error(L, "attempt to index TestAddHp on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TestAddHp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_curHP(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpBar obj = (HpBar)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name m_curHP");
			}
			else
			{
                 LuaDLL.luaL_error(L, "attempt to index m_curHP on a nil value");
			}
		}

		// Reads the field directly without going through any HpBar method.
		LuaScriptMgr.Push(L, obj.m_curHP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_hpSlider(IntPtr L)
	{
		// For an assignment Lua passes the target, the key and the new value, so setters take the
		// value from slot 3 and skip the key in slot 2.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpBar obj = (HpBar)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name m_hpSlider");
			}
			else
			{
                 LuaDLL.luaL_error(L, "attempt to index m_hpSlider on a nil value");
			}
		}

		// GetUnityObject converts slot 3 using the requested Slider type. The explicit cast is
		// needed because the call is typed more generally than Slider.
		obj.m_hpSlider = (UnityEngine.UI.Slider)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.UI.Slider));
		// Setters return 0 because they leave no results for Lua.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_damageSlider(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpBar obj = (HpBar)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name m_damageSlider");
			}
			else
			{
                 LuaDLL.luaL_error(L, "attempt to index m_damageSlider on a nil value");
			}
		}

		// Same conversion as set_m_hpSlider, applied to the damage slider.
		obj.m_damageSlider = (UnityEngine.UI.Slider)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.UI.Slider));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_splashSlider(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpBar obj = (HpBar)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name m_splashSlider");
			}
			else
			{
                 LuaDLL.luaL_error(L, "attempt to index m_splashSlider on a nil value");
			}
		}

		obj.m_splashSlider = (UnityEngine.UI.Slider)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.UI.Slider));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_isAutoHide(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpBar obj = (HpBar)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name m_isAutoHide");
			}
			else
			{
                 LuaDLL.luaL_error(L, "attempt to index m_isAutoHide on a nil value");
			}
		}

		// GetBoolean turns slot 3 into a C# bool before it is stored.
		obj.m_isAutoHide = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_isHideWhenDamaged(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpBar obj = (HpBar)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name m_isHideWhenDamaged");
			}
			else
			{
                 LuaDLL.luaL_error(L, "attempt to index m_isHideWhenDamaged on a nil value");
			}
		}

		obj.m_isHideWhenDamaged = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_autoHideDelay(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpBar obj = (HpBar)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name m_autoHideDelay");
			}
			else
			{
                 LuaDLL.luaL_error(L, "attempt to index m_autoHideDelay on a nil value");
			}
		}

		// The Lua number is narrowed to float, so 0.1 is stored as the nearest float, about
		// 0.100000001490116.
		obj.m_autoHideDelay = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_autoHideTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpBar obj = (HpBar)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name m_autoHideTime");
			}
			else
			{
                 LuaDLL.luaL_error(L, "attempt to index m_autoHideTime on a nil value");
			}
		}

		obj.m_autoHideTime = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_damageAnimSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpBar obj = (HpBar)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name m_damageAnimSpeed");
			}
			else
			{
                 LuaDLL.luaL_error(L, "attempt to index m_damageAnimSpeed on a nil value");
			}
		}

		obj.m_damageAnimSpeed = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_splashTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpBar obj = (HpBar)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name m_splashTime");
			}
			else
			{
                 LuaDLL.luaL_error(L, "attempt to index m_splashTime on a nil value");
			}
		}

		// Same float narrowing as set_m_autoHideDelay.
		obj.m_splashTime = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_splashStartAlpha(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpBar obj = (HpBar)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name m_splashStartAlpha");
			}
			else
			{
                 LuaDLL.luaL_error(L, "attempt to index m_splashStartAlpha on a nil value");
			}
		}

		obj.m_splashStartAlpha = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_splashEndAlpha(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpBar obj = (HpBar)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name m_splashEndAlpha");
			}
			else
			{
                 LuaDLL.luaL_error(L, "attempt to index m_splashEndAlpha on a nil value");
			}
		}

		obj.m_splashEndAlpha = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_damageDelayTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpBar obj = (HpBar)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name m_damageDelayTime");
			}
			else
			{
                 LuaDLL.luaL_error(L, "attempt to index m_damageDelayTime on a nil value");
			}
		}

		obj.m_damageDelayTime = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_maxHp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpBar obj = (HpBar)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name m_maxHp");
			}
			else
			{
                 LuaDLL.luaL_error(L, "attempt to index m_maxHp on a nil value");
			}
		}

		// The (int) cast truncates toward zero: 99.9 stores 99 and -3.7 stores -3.
		obj.m_maxHp = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TestDamage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpBar obj = (HpBar)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name TestDamage");
			}
			else
			{
                 LuaDLL.luaL_error(L, "attempt to index TestDamage on a nil value");
			}
		}

		// Truncated the same way as m_maxHp, so assigning 12.6 stores 12.
		obj.TestDamage = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TestAddHp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpBar obj = (HpBar)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name TestAddHp");
			}
			else
			{
                 LuaDLL.luaL_error(L, "attempt to index TestAddHp on a nil value");
			}
		}

		obj.TestAddHp = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_curHP(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HpBar obj = (HpBar)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name m_curHP");
			}
			else
			{
                 LuaDLL.luaL_error(L, "attempt to index m_curHP on a nil value");
			}
		}

		// This setter makes no comparison with m_maxHp, so Lua can store a value above the maximum
		// or below zero here.
		obj.m_curHP = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMaxHp(IntPtr L)
	{
		// Exactly two stack values are expected: the HpBar and the new maximum. That means colon
		// syntax, bar:SetMaxHp(100); bar.SetMaxHp(100) supplies only one value.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Resolves slot 1 as the receiver, with "HpBar" passed as the expected type name.
		HpBar obj = (HpBar)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HpBar");
		// Truncated toward zero before the call, so bar:SetMaxHp(150.8) passes 150.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetMaxHp(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCurHp(IntPtr L)
	{
		// Three values are expected: the HpBar, the new current hp and a boolean flag, as in
		// bar:SetCurHp(40, true).
		LuaScriptMgr.CheckArgsCount(L, 3);
		HpBar obj = (HpBar)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HpBar");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The flag comes from slot 3 and is passed to HpBar.SetCurHp as its second argument.
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.SetCurHp(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GotDamage(IntPtr L)
	{
		// Takes the HpBar and a damage amount; with colon syntax this is bar:GotDamage(25).
		LuaScriptMgr.CheckArgsCount(L, 2);
		HpBar obj = (HpBar)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HpBar");
		// Fractional damage is truncated, so 25.9 is passed as 25.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.GotDamage(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		// Lua calls == handlers with the two operands, so exactly two values are expected.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as operator yields null for any value that is not a UnityEngine.Object, so two such
		// non-Unity values end up comparing equal.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		
		// Uses UnityEngine.Object's == operator, which also treats a destroyed object as equal to
		// null, so a destroyed HpBar compares equal to a non-Unity value.
		bool o = obj1 == obj2;
		// The comparison result goes back as a Lua boolean; returning 1 reports that single
		// result.
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
