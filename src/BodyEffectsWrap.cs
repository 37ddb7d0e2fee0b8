/*
 * Exposes the BodyEffects MonoBehaviour to Lua through LuaInterface. Register builds a method
 * table and a table of six GameObject fields, each field paired with a getter and a setter, and
 * passes both to LuaScriptMgr.RegisterLib under the name BodyEffects with MonoBehaviour as the
 * base type. Every callback follows the Lua C function convention: it reads arguments from stack
 * slots, with slot 1 holding the object itself, and returns how many values it pushed. The getters
 * and setters share one null check that turns a missing object into a Lua error before the field
 * is touched. SetEffectActive is the only callback that invokes a method on the component.
 */
using System;
using LuaInterface;

public class BodyEffectsWrap
{
	/// <summary>
	/// Cached Type that GetClassType pushes, so every call hands Lua the same Type object.
	/// </summary>
	static Type classType = typeof(BodyEffects);

	public static void Register(IntPtr L)
	{
		// These names are the keys Lua scripts see. Lua consults __eq for ==, and New maps to a
		// callback that always raises an error, so scripts cannot construct a BodyEffects.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetEffectActive", SetEffectActive),
			new LuaMethod("New", _CreateBodyEffects),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each entry pairs a Lua-visible name with its getter and setter. Renaming an entry
		// changes the Lua API but not the C# field it reaches.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("effectMove", get_effectMove, set_effectMove),
			new LuaField("effectFly", get_effectFly, set_effectFly),
			new LuaField("effectAttack", get_effectAttack, set_effectAttack),
			new LuaField("effectShoot", get_effectShoot, set_effectShoot),
			new LuaField("effectDizzy", get_effectDizzy, set_effectDizzy),
			new LuaField("effectDead", get_effectDead, set_effectDead),
		};

		// Anything left out of the two tables above is unreachable from Lua through this
		// registration.
		LuaScriptMgr.RegisterLib(L, "BodyEffects", typeof(BodyEffects), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateBodyEffects(IntPtr L)
	{
		// luaL_error raises a Lua error and does not return, so the 0 below only satisfies the int
		// return type of the delegate.
		LuaDLL.luaL_error(L, "BodyEffects class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// One value is pushed, so the callback returns 1.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_effectMove(IntPtr L)
	{
		// Slot 1 holds the value being indexed. A null result is reported below as a Lua error
		// before the field is read.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BodyEffects obj = (BodyEffects)o;

		if (obj == null)
		{
			// A table in slot 1 means something was indexed but did not resolve to a BodyEffects,
			// so the message names an unknown member. Any other type is reported as indexing nil.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name effectMove");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index effectMove on a nil value");
			}
		}

		// Because luaL_error does not return, this line runs only when obj is non-null, and the
		// GameObject is pushed as the single result.
		LuaScriptMgr.Push(L, obj.effectMove);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_effectFly(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BodyEffects obj = (BodyEffects)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name effectFly");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index effectFly on a nil value");
			}
		}

		// Same pattern as get_effectMove, with only the field and the name in both messages
		// changed.
		LuaScriptMgr.Push(L, obj.effectFly);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_effectAttack(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BodyEffects obj = (BodyEffects)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name effectAttack");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index effectAttack on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.effectAttack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_effectShoot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BodyEffects obj = (BodyEffects)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name effectShoot");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index effectShoot on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.effectShoot);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_effectDizzy(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BodyEffects obj = (BodyEffects)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name effectDizzy");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index effectDizzy on a nil value");
			}
		}

		// The effectDizzy and effectDead getters also follow the effectMove pattern exactly.
		LuaScriptMgr.Push(L, obj.effectDizzy);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_effectDead(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BodyEffects obj = (BodyEffects)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name effectDead");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index effectDead on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.effectDead);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_effectMove(IntPtr L)
	{
		// Uses the same null check and messages as the matching getter, so a script gets identical
		// errors whether it reads or writes effectMove.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BodyEffects obj = (BodyEffects)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name effectMove");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index effectMove on a nil value");
			}
		}

		// The new value comes from slot 3, after the object in slot 1 and the key in slot 2,
		// matching Lua's __newindex argument order. Nothing is pushed, hence return 0.
		obj.effectMove = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_effectFly(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BodyEffects obj = (BodyEffects)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name effectFly");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index effectFly on a nil value");
			}
		}

		// Like every setter here, it reads slot 3 as a GameObject and assigns it directly to the
		// field.
		obj.effectFly = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_effectAttack(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BodyEffects obj = (BodyEffects)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name effectAttack");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index effectAttack on a nil value");
			}
		}

		obj.effectAttack = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_effectShoot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BodyEffects obj = (BodyEffects)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name effectShoot");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index effectShoot on a nil value");
			}
		}

		obj.effectShoot = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_effectDizzy(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BodyEffects obj = (BodyEffects)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name effectDizzy");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index effectDizzy on a nil value");
			}
		}

		obj.effectDizzy = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_effectDead(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BodyEffects obj = (BodyEffects)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name effectDead");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index effectDead on a nil value");
			}
		}

		obj.effectDead = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEffectActive(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// The count passed to CheckArgsCount includes self, so 3 means one number and one bool
		// follow the component in slot 1.
		BodyEffects obj = (BodyEffects)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BodyEffects");
		// Lua numbers arrive as doubles, and the cast truncates toward zero. For example, 2.9
		// becomes 2 and -1.5 becomes -1 before SetEffectActive sees them.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.SetEffectActive(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as operator turns anything that is not a UnityEngine.Object into null, so two such
		// values compare equal. UnityEngine.Object's overloaded == also treats a destroyed object
		// as equal to null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
