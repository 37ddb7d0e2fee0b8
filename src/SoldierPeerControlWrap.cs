/*
 * Exposes the SoldierPeerControl component to Lua scripts. Register builds one table of method
 * callbacks and one of field getter/setter pairs, then hands both to LuaScriptMgr.RegisterLib
 * under the Lua name "SoldierPeerControl". Each callback receives only the Lua state, reads its
 * arguments from stack slots, calls the matching member, pushes any result and returns how many
 * values it pushed. Field accessors take the object from slot 1 and raise a Lua error when it does
 * not resolve to an object, and setters read the new value from slot 3. Method wrappers check the
 * argument count first, with self counted, and then fetch self from slot 1.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds only static callbacks and one cached Type, so no per-object state lives in the wrapper.
/// </summary>
public class SoldierPeerControlWrap
{
	/// <summary>
	/// Must run against a Lua state before any script in that state uses the SoldierPeerControl
	/// name, since the callbacks below are reachable only through the tables built here.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs the name Lua code calls with its callback; "New" maps to a callback
		// that always raises an error, and "__eq" supplies the equality used when Lua compares two
		// wrapped values.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetActive", SetActive),
			new LuaMethod("Reset", Reset),
			new LuaMethod("GetActive", GetActive),
			new LuaMethod("Move", Move),
			new LuaMethod("MoveStart", MoveStart),
			new LuaMethod("MoveEnd", MoveEnd),
			new LuaMethod("StopMove", StopMove),
			new LuaMethod("Rotate", Rotate),
			new LuaMethod("FireStart", FireStart),
			new LuaMethod("FireEnd", FireEnd),
			new LuaMethod("Locking", Locking),
			new LuaMethod("LockMonster", LockMonster),
			new LuaMethod("New", _CreateSoldierPeerControl),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// All fifteen fields are given both a getter and a setter, so every one is readable and
		// writable from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("BodyAnimator", get_BodyAnimator, set_BodyAnimator),
			new LuaField("Weapon1Animator", get_Weapon1Animator, set_Weapon1Animator),
			new LuaField("Weapon2Animator", get_Weapon2Animator, set_Weapon2Animator),
			new LuaField("MoveSpeed", get_MoveSpeed, set_MoveSpeed),
			new LuaField("RotateSpeed", get_RotateSpeed, set_RotateSpeed),
			new LuaField("OnFireStart", get_OnFireStart, set_OnFireStart),
			new LuaField("OnFireEnd", get_OnFireEnd, set_OnFireEnd),
			new LuaField("OnMoveStart", get_OnMoveStart, set_OnMoveStart),
			new LuaField("OnMoveEnd", get_OnMoveEnd, set_OnMoveEnd),
			new LuaField("limitAreaCenterTrans", get_limitAreaCenterTrans, set_limitAreaCenterTrans),
			new LuaField("limitAreaRadius", get_limitAreaRadius, set_limitAreaRadius),
			new LuaField("mLocking", get_mLocking, set_mLocking),
			new LuaField("Target", get_Target, set_Target),
			new LuaField("AutoRotateSpeed", get_AutoRotateSpeed, set_AutoRotateSpeed),
			new LuaField("Sight", get_Sight, set_Sight),
		};

		// MonoBehaviour is passed as the base type alongside the two tables.
		LuaScriptMgr.RegisterLib(L, "SoldierPeerControl", typeof(SoldierPeerControl), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	/// <summary>
	/// The attribute lets this static method be handed to native Lua as a callback on ahead-of-time
	/// compiled platforms; every callback in this class carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSoldierPeerControl(IntPtr L)
	{
		// Lua scripts cannot create a SoldierPeerControl with New; luaL_error raises a Lua error
		// and does not return normally, so a script has to obtain an existing instance instead.
		LuaDLL.luaL_error(L, "SoldierPeerControl class does not have a constructor function");
		// Unreached after the error; it only meets C#'s need for every path to return a value.
		return 0;
	}

	/// <summary>
	/// Cached once so GetClassType can push the same Type on each call without calling typeof
	/// again.
	/// </summary>
	static Type classType = typeof(SoldierPeerControl);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes one value, the Type object, and returns 1 so Lua sees exactly one result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BodyAnimator(IntPtr L)
	{
		// Slot 1 holds the object being indexed; the cast yields null when the slot resolves to no
		// object.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierPeerControl obj = (SoldierPeerControl)o;

		// This null guard repeats in every accessor below; only the member name in the two
		// messages changes.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A Lua table in slot 1 means the script indexed a plain table with a name this
			// wrapper owns, so the message reports an unknown member instead of a nil value.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BodyAnimator");
			}
			else
			{
				// Any other non-object value, nil included, gets this message; luaL_error does not
				// return, so the push below is not reached with a null object.
				LuaDLL.luaL_error(L, "attempt to index BodyAnimator on a nil value");
			}
		}

		// Pushes the Animator reference; Lua receives whatever wrapping LuaScriptMgr uses for
		// Unity objects.
		LuaScriptMgr.Push(L, obj.BodyAnimator);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Weapon1Animator(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierPeerControl obj = (SoldierPeerControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Weapon1Animator");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Weapon1Animator on a nil value");
			}
		}

		// Same pattern as BodyAnimator, reading the first weapon Animator.
		LuaScriptMgr.Push(L, obj.Weapon1Animator);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Weapon2Animator(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierPeerControl obj = (SoldierPeerControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Weapon2Animator");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Weapon2Animator on a nil value");
			}
		}

		// Same pattern, reading the second weapon Animator.
		LuaScriptMgr.Push(L, obj.Weapon2Animator);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MoveSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierPeerControl obj = (SoldierPeerControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MoveSpeed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MoveSpeed on a nil value");
			}
		}

		// The float is pushed as a Lua number; the setter converts it back with a float cast.
		LuaScriptMgr.Push(L, obj.MoveSpeed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RotateSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierPeerControl obj = (SoldierPeerControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RotateSpeed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RotateSpeed on a nil value");
			}
		}

		// Pushed as a Lua number, like MoveSpeed.
		LuaScriptMgr.Push(L, obj.RotateSpeed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnFireStart(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierPeerControl obj = (SoldierPeerControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnFireStart");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnFireStart on a nil value");
			}
		}

		// Pushes the stored UnityAction delegate itself; if a setter wrapped a Lua function, Lua
		// gets back that wrapper, not the original function.
		LuaScriptMgr.Push(L, obj.OnFireStart);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnFireEnd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierPeerControl obj = (SoldierPeerControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnFireEnd");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnFireEnd on a nil value");
			}
		}

		// Pushes the stored delegate, as for OnFireStart.
		LuaScriptMgr.Push(L, obj.OnFireEnd);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnMoveStart(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierPeerControl obj = (SoldierPeerControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnMoveStart");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnMoveStart on a nil value");
			}
		}

		// Pushes the stored delegate, as for OnFireStart.
		LuaScriptMgr.Push(L, obj.OnMoveStart);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnMoveEnd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierPeerControl obj = (SoldierPeerControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnMoveEnd");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnMoveEnd on a nil value");
			}
		}

		// Pushes the stored delegate, as for OnFireStart.
		LuaScriptMgr.Push(L, obj.OnMoveEnd);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_limitAreaCenterTrans(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierPeerControl obj = (SoldierPeerControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name limitAreaCenterTrans");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index limitAreaCenterTrans on a nil value");
			}
		}

		// Pushes the Transform reference stored for the limit area center.
		LuaScriptMgr.Push(L, obj.limitAreaCenterTrans);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_limitAreaRadius(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierPeerControl obj = (SoldierPeerControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name limitAreaRadius");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index limitAreaRadius on a nil value");
			}
		}

		// Pushed as a Lua number; the setter narrows the incoming number to float.
		LuaScriptMgr.Push(L, obj.limitAreaRadius);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mLocking(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierPeerControl obj = (SoldierPeerControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mLocking");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mLocking on a nil value");
			}
		}

		// Pushes the bool as a Lua boolean.
		LuaScriptMgr.Push(L, obj.mLocking);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Target(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierPeerControl obj = (SoldierPeerControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Target");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Target on a nil value");
			}
		}

		// Pushes the current Target Transform, which the setter and LockMonster can both change.
		LuaScriptMgr.Push(L, obj.Target);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AutoRotateSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierPeerControl obj = (SoldierPeerControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoRotateSpeed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoRotateSpeed on a nil value");
			}
		}

		// Pushed as a Lua number, like the other speed fields.
		LuaScriptMgr.Push(L, obj.AutoRotateSpeed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Sight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierPeerControl obj = (SoldierPeerControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Sight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Sight on a nil value");
			}
		}

		// Pushes the RectTransform held in Sight.
		LuaScriptMgr.Push(L, obj.Sight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BodyAnimator(IntPtr L)
	{
		// Setters share the getter's guard on slot 1; slot 2 is not read here, and the new value
		// comes from slot 3.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierPeerControl obj = (SoldierPeerControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BodyAnimator");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BodyAnimator on a nil value");
			}
		}

		// Reads slot 3 as a UnityEngine.Animator and casts it before storing it.
		obj.BodyAnimator = (UnityEngine.Animator)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Animator));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Weapon1Animator(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierPeerControl obj = (SoldierPeerControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Weapon1Animator");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Weapon1Animator on a nil value");
			}
		}

		// Same slot-3 read and cast as BodyAnimator.
		obj.Weapon1Animator = (UnityEngine.Animator)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Animator));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Weapon2Animator(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierPeerControl obj = (SoldierPeerControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Weapon2Animator");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Weapon2Animator on a nil value");
			}
		}

		// Same slot-3 read and cast as BodyAnimator.
		obj.Weapon2Animator = (UnityEngine.Animator)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Animator));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MoveSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierPeerControl obj = (SoldierPeerControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MoveSpeed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MoveSpeed on a nil value");
			}
		}

		// GetNumber reads a double; the cast to float drops precision, so 0.1 from Lua is stored
		// as the nearest float.
		obj.MoveSpeed = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RotateSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierPeerControl obj = (SoldierPeerControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RotateSpeed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RotateSpeed on a nil value");
			}
		}

		// Narrowed to float exactly as MoveSpeed is.
		obj.RotateSpeed = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnFireStart(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierPeerControl obj = (SoldierPeerControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnFireStart");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnFireStart on a nil value");
			}
		}

		// The value's Lua type picks how it becomes a UnityAction.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		// Anything other than a Lua function is handed to GetNetObject to be taken as an existing
		// .NET UnityAction.
		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 // Plain assignment replaces any delegate already stored; it does not add to it.
			 obj.OnFireStart = (UnityEngine.Events.UnityAction)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Events.UnityAction));
		}
		else
		{
			 // A Lua function is turned into a LuaFunction reference so C# can call it later.
			 LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			 // The closure captures func and calls it with no arguments, matching UnityAction's
			 // empty signature; the reference stays alive as long as the field holds this
			 // delegate.
			 obj.OnFireStart = () =>
			 {
				func.Call();
			 };
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnFireEnd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierPeerControl obj = (SoldierPeerControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnFireEnd");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnFireEnd on a nil value");
			}
		}

		// Same type test and two-way conversion as OnFireStart.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 obj.OnFireEnd = (UnityEngine.Events.UnityAction)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Events.UnityAction));
		}
		else
		{
			 // Wrapped in a no-argument closure, as for OnFireStart.
			 LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			 obj.OnFireEnd = () =>
			 {
				func.Call();
			 };
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnMoveStart(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierPeerControl obj = (SoldierPeerControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnMoveStart");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnMoveStart on a nil value");
			}
		}

		// Same type test and two-way conversion as OnFireStart.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 obj.OnMoveStart = (UnityEngine.Events.UnityAction)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Events.UnityAction));
		}
		else
		{
			 // Wrapped in a no-argument closure, as for OnFireStart.
			 LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			 obj.OnMoveStart = () =>
			 {
				func.Call();
			 };
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnMoveEnd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierPeerControl obj = (SoldierPeerControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnMoveEnd");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnMoveEnd on a nil value");
			}
		}

		// Same type test and two-way conversion as OnFireStart.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 obj.OnMoveEnd = (UnityEngine.Events.UnityAction)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Events.UnityAction));
		}
		else
		{
			 // Wrapped in a no-argument closure, as for OnFireStart.
			 LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			 obj.OnMoveEnd = () =>
			 {
				func.Call();
			 };
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_limitAreaCenterTrans(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierPeerControl obj = (SoldierPeerControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name limitAreaCenterTrans");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index limitAreaCenterTrans on a nil value");
			}
		}

		// Reads slot 3 as a UnityEngine.Transform.
		obj.limitAreaCenterTrans = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_limitAreaRadius(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierPeerControl obj = (SoldierPeerControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name limitAreaRadius");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index limitAreaRadius on a nil value");
			}
		}

		// Narrowed from Lua number to float.
		obj.limitAreaRadius = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mLocking(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierPeerControl obj = (SoldierPeerControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mLocking");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mLocking on a nil value");
			}
		}

		// Reads slot 3 as a boolean for mLocking.
		obj.mLocking = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Target(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierPeerControl obj = (SoldierPeerControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Target");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Target on a nil value");
			}
		}

		// Reads slot 3 as a Transform and overwrites Target directly, with no call into
		// LockMonster.
		obj.Target = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AutoRotateSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierPeerControl obj = (SoldierPeerControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoRotateSpeed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoRotateSpeed on a nil value");
			}
		}

		// Narrowed from Lua number to float.
		obj.AutoRotateSpeed = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Sight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierPeerControl obj = (SoldierPeerControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Sight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Sight on a nil value");
			}
		}

		// Reads slot 3 as a RectTransform, a narrower type than the plain Transform used by
		// Target.
		obj.Sight = (UnityEngine.RectTransform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.RectTransform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetActive(IntPtr L)
	{
		// The count of 2 includes self in slot 1 and the flag in slot 2; a call such as
		// obj:SetActive(true) passes both.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Every method wrapper fetches self from slot 1 this way, so Lua must call these with
		// colon syntax or pass the object first.
		SoldierPeerControl obj = (SoldierPeerControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SoldierPeerControl");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		// Returns 0 because SetActive pushes nothing back to Lua.
		obj.SetActive(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Reset(IntPtr L)
	{
		// Only self is expected, so the count is 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SoldierPeerControl obj = (SoldierPeerControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SoldierPeerControl");
		obj.Reset();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetActive(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SoldierPeerControl obj = (SoldierPeerControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SoldierPeerControl");
		// The bool result is pushed and 1 is returned, giving Lua one return value.
		bool o = obj.GetActive();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Move(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SoldierPeerControl obj = (SoldierPeerControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SoldierPeerControl");
		// Slot 2 is read as a Vector2 and passed straight to Move.
		UnityEngine.Vector2 arg0 = LuaScriptMgr.GetVector2(L, 2);
		obj.Move(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveStart(IntPtr L)
	{
		// Takes only self and returns nothing to Lua.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SoldierPeerControl obj = (SoldierPeerControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SoldierPeerControl");
		obj.MoveStart();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveEnd(IntPtr L)
	{
		// Takes only self and returns nothing to Lua.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SoldierPeerControl obj = (SoldierPeerControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SoldierPeerControl");
		obj.MoveEnd();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopMove(IntPtr L)
	{
		// Takes only self and returns nothing to Lua.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SoldierPeerControl obj = (SoldierPeerControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SoldierPeerControl");
		obj.StopMove();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Rotate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SoldierPeerControl obj = (SoldierPeerControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SoldierPeerControl");
		// Slot 2 is read as a Vector2 and passed to Rotate, as Move does.
		UnityEngine.Vector2 arg0 = LuaScriptMgr.GetVector2(L, 2);
		obj.Rotate(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FireStart(IntPtr L)
	{
		// Takes only self; any OnFireStart delegate set from Lua may be invoked by the component
		// from here.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SoldierPeerControl obj = (SoldierPeerControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SoldierPeerControl");
		obj.FireStart();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FireEnd(IntPtr L)
	{
		// Takes only self and returns nothing to Lua.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SoldierPeerControl obj = (SoldierPeerControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SoldierPeerControl");
		obj.FireEnd();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Locking(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SoldierPeerControl obj = (SoldierPeerControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SoldierPeerControl");
		// Slot 2 is read as a boolean and passed to Locking.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.Locking(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LockMonster(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SoldierPeerControl obj = (SoldierPeerControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SoldierPeerControl");
		// The argument is read from slot 2 as a Transform, unlike the setters, which read slot 3.
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		obj.LockMonster(arg0);
		return 0;
	}
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Lua_Eq(IntPtr L)
    {
        // Both operands are required: slot 1 and slot 2 hold the two values Lua compares.
        LuaScriptMgr.CheckArgsCount(L, 2);
        // The as conversion yields null for any value that is not a UnityEngine.Object instead of
        // raising an error.
        UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        // Unity's == on UnityEngine.Object counts a destroyed object as equal to null, and two
        // values that both convert to null compare equal.
        bool o = obj1 == obj2;
        // Pushes the boolean result and returns 1, so Lua receives the outcome of the comparison.
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
