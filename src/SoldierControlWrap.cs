/*
 * Exposes the MonoBehaviour SoldierControl to Lua through LuaInterface. Register builds a table of
 * Lua-callable methods and a table of field get/set pairs, then hands both to
 * LuaScriptMgr.RegisterLib under the name SoldierControl. Every entry is a static callback that
 * receives only the Lua state pointer. Each one reads its arguments from the Lua stack by slot,
 * acts on the SoldierControl instance found in slot 1, and returns how many results it pushed.
 * Field setters take the new value from slot 3, and handler fields accept either a Lua function,
 * which is wrapped in a UnityAction closure, or an existing delegate object.
 */
using System;
using LuaInterface;
using UnityEngine;
public class SoldierControlWrap
{
	/// <summary>
	/// Cached Type object that GetClassType pushes to Lua. It is computed once, when the wrapper
	/// class is first initialised.
	/// </summary>
	static Type classType = typeof(SoldierControl);

	/// <summary>
	/// L is the native Lua state. Each callback listed below receives this same kind of pointer
	/// when Lua invokes it.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs the name scripts call with the static callback that runs for it.
		// Renaming a string here breaks Lua code that uses the old name, while the C# side still
		// compiles. New is bound to a stub that only raises an error, and __eq is the name Lua
		// looks up for the == metamethod, bound to Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetActive", SetActive),
			new LuaMethod("Reset", Reset),
			new LuaMethod("GetActive", GetActive),
			new LuaMethod("PlayerBornEnd", PlayerBornEnd),
			new LuaMethod("Refresh", Refresh),
			new LuaMethod("Move", Move),
			new LuaMethod("MoveStart", MoveStart),
			new LuaMethod("MoveEnd", MoveEnd),
			new LuaMethod("StopMove", StopMove),
			new LuaMethod("MoveDown", MoveDown),
			new LuaMethod("MoveUp", MoveUp),
			new LuaMethod("Rotate", Rotate),
			new LuaMethod("FireStart", FireStart),
			new LuaMethod("FireEnd", FireEnd),
			new LuaMethod("Locking", Locking),
			new LuaMethod("LockMonster", LockMonster),
			new LuaMethod("DownDead", DownDead),
			new LuaMethod("New", _CreateSoldierControl),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each field has a getter that leaves one value on the stack and a setter that leaves
		// none. Names are matched exactly as written, including the lower-case ones such as
		// limitAreaRadius, mLocking and camControl.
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
			new LuaField("OnDownDead", get_OnDownDead, set_OnDownDead),
			new LuaField("limitAreaCenterTrans", get_limitAreaCenterTrans, set_limitAreaCenterTrans),
			new LuaField("limitAreaRadius", get_limitAreaRadius, set_limitAreaRadius),
			new LuaField("mLocking", get_mLocking, set_mLocking),
			new LuaField("Target", get_Target, set_Target),
			new LuaField("AutoRotateSpeed", get_AutoRotateSpeed, set_AutoRotateSpeed),
			new LuaField("Sight", get_Sight, set_Sight),
			new LuaField("RightJoystick", get_RightJoystick, set_RightJoystick),
			new LuaField("LeftControl", get_LeftControl, set_LeftControl),
			new LuaField("RightControl", get_RightControl, set_RightControl),
			new LuaField("camControl", get_camControl, set_camControl),
		};

		// Registers both tables under the Lua name SoldierControl, together with the wrapped type
		// and MonoBehaviour.
		LuaScriptMgr.RegisterLib(L, "SoldierControl", typeof(SoldierControl), regs, fields, typeof(MonoBehaviour));
	}

	/// <summary>
	/// The attribute marks the static method as a callback from native Lua code, which
	/// ahead-of-time compiled runtimes such as IL2CPP need for delegates handed to native code.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSoldierControl(IntPtr L)
	{
		// Calling SoldierControl.New from Lua always ends here with a Lua error, so scripts must
		// obtain instances some other way. The return 0 only satisfies the callback signature.
		LuaDLL.luaL_error(L, "SoldierControl class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Returns one value, the System.Type cached in classType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Field getter. Slot 1 holds the object being indexed. The explicit cast below throws
	/// InvalidCastException if slot 1 holds a .NET object of another type, and it does so before
	/// the null check runs. Returning 1 tells Lua that one result was pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BodyAnimator(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierControl obj = (SoldierControl)o;
		// When no instance is found in slot 1, the error text depends on the Lua type in that
		// slot: a table gets "unknown member name", while nil or any other value gets the "on a
		// nil value" message. luaL_error raises a Lua error instead of returning normally.
		if(obj == null)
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
		LuaScriptMgr.Push(L, obj.BodyAnimator);
		return 1;
	}

	/// <summary>
	/// Same pattern as get_BodyAnimator, with only the field and the name in both messages changed.
	/// A copied getter must have both message strings renamed as well.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Weapon1Animator(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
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
		LuaScriptMgr.Push(L, obj.Weapon1Animator);
		return 1;
	}

	/// <summary>
	/// The second weapon animator is a separate field with its own getter and setter pair.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Weapon2Animator(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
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
		LuaScriptMgr.Push(L, obj.Weapon2Animator);
		return 1;
	}

	/// <summary>
	/// MoveSpeed is stored as a float, so it reads back as the value produced by the narrowing in
	/// set_MoveSpeed: 2.5 returns as 2.5, but 0.1 returns as about 0.100000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MoveSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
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
		LuaScriptMgr.Push(L, obj.MoveSpeed);
		return 1;
	}

	/// <summary>
	/// Like every getter here, it never checks the argument count. Values beyond slot 1 are simply
	/// not read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RotateSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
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
		LuaScriptMgr.Push(L, obj.RotateSpeed);
		return 1;
	}

	/// <summary>
	/// Pushes the delegate that is currently held. If a script assigned a Lua function,
	/// set_OnFireStart stored a closure around it, so reading the field back yields that closure, a
	/// different Lua value from the original function.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnFireStart(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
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
		LuaScriptMgr.Push(L, obj.OnFireStart);
		return 1;
	}

	/// <summary>
	/// Getter for the fire-end handler. set_OnFireEnd decides whether the stored delegate is a
	/// wrapper or a delegate passed in directly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnFireEnd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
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
		LuaScriptMgr.Push(L, obj.OnFireEnd);
		return 1;
	}

	/// <summary>
	/// Getter for the move-start handler, with the same error rules for a nil or table slot 1 as
	/// the other getters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnMoveStart(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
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
		LuaScriptMgr.Push(L, obj.OnMoveStart);
		return 1;
	}

	/// <summary>
	/// Getter for the move-end handler; reading it back has the same closure-versus-function
	/// behaviour as get_OnFireStart.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnMoveEnd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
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
		LuaScriptMgr.Push(L, obj.OnMoveEnd);
		return 1;
	}

	/// <summary>
	/// Getter for the OnDownDead handler. The DownDead method registered below is a separate entry.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnDownDead(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnDownDead");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnDownDead on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.OnDownDead);
		return 1;
	}

	/// <summary>
	/// Getter for the Transform kept in limitAreaCenterTrans. It and limitAreaRadius are
	/// independent fields, and neither accessor reads the other.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_limitAreaCenterTrans(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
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
		LuaScriptMgr.Push(L, obj.limitAreaCenterTrans);
		return 1;
	}

	/// <summary>
	/// Float getter; set_limitAreaRadius shows how the incoming Lua number is narrowed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_limitAreaRadius(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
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
		LuaScriptMgr.Push(L, obj.limitAreaRadius);
		return 1;
	}

	/// <summary>
	/// Reads the mLocking field directly. The registered Locking method also takes a bool, but it
	/// is a separate table entry and not this accessor.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mLocking(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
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
		LuaScriptMgr.Push(L, obj.mLocking);
		return 1;
	}

	/// <summary>
	/// Transform getter. LockMonster receives its Transform as an argument, not through this field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Target(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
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
		LuaScriptMgr.Push(L, obj.Target);
		return 1;
	}

	/// <summary>
	/// Float getter for AutoRotateSpeed, which is kept apart from RotateSpeed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AutoRotateSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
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
		LuaScriptMgr.Push(L, obj.AutoRotateSpeed);
		return 1;
	}

	/// <summary>
	/// Sight holds a RectTransform, which is why its setter fetches the value as RectTransform
	/// rather than Transform.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Sight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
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
		LuaScriptMgr.Push(L, obj.Sight);
		return 1;
	}

	/// <summary>
	/// Getter for the ETCJoystick reference; set_RightJoystick fetches the value as that same type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RightJoystick(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RightJoystick");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RightJoystick on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.RightJoystick);
		return 1;
	}

	/// <summary>
	/// Getter for the LeftJoystickControl reference.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LeftControl(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LeftControl");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LeftControl on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.LeftControl);
		return 1;
	}

	/// <summary>
	/// Getter for the RightJoystickControl reference, which is kept apart from RightJoystick.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RightControl(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RightControl");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RightControl on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.RightControl);
		return 1;
	}

	/// <summary>
	/// Getter for the CamControl reference; scripts must spell the field with a lower-case c.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_camControl(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name camControl");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index camControl on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.camControl);
		return 1;
	}

	/// <summary>
	/// Field setter. By Lua's __newindex argument order, slot 1 is the object, slot 2 the member
	/// name and slot 3 the new value, so only slots 1 and 3 are read. Returning 0 means nothing is
	/// pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BodyAnimator(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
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
		// GetUnityObject fetches slot 3 with Animator as the requested type, and the cast must
		// match that type argument.
		obj.BodyAnimator = (UnityEngine.Animator)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Animator));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Weapon1Animator(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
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
		// Reads slot 3 in the same way as set_BodyAnimator and assigns the first weapon animator.
		obj.Weapon1Animator = (UnityEngine.Animator)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Animator));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Weapon2Animator(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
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
		// Same slot-3 fetch, assigning the second weapon animator.
		obj.Weapon2Animator = (UnityEngine.Animator)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Animator));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MoveSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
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
		// Lua numbers arrive as double, and the cast narrows them to float: 1e40 becomes infinity
		// and 0.1 becomes about 0.100000001. No range check is applied.
		obj.MoveSpeed = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RotateSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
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
		// Same narrowing as MoveSpeed. Negative and zero values are stored exactly as given.
		obj.RotateSpeed = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnFireStart(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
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
		// A handler can be supplied in two ways. A Lua function is wrapped in a closure, and any
		// other value is converted to a UnityAction delegate.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// Non-function path: GetNetObject converts slot 3 to a UnityAction, for example a
			// delegate previously read from one of these handler fields.
			obj.OnFireStart = (UnityEngine.Events.UnityAction)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Events.UnityAction));
		}
		else
		{
			// The closure captures the LuaFunction, keeping it reachable for as long as
			// OnFireStart holds the closure. Assigning a handler replaces the previous one rather
			// than adding to it.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnFireStart = () =>
			{
				// Call runs with no arguments, matching UnityAction's empty parameter list.
				// Whatever Call returns is discarded.
				func.Call();
			};
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnFireEnd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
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
		// Same two-way handling as set_OnFireStart, here for the fire-end handler.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			obj.OnFireEnd = (UnityEngine.Events.UnityAction)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Events.UnityAction));
		}
		else
		{
			// Each assignment from a Lua function creates a new closure, so the same Lua function
			// assigned twice gives two different delegates.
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
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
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
		// Move-start handler, accepting either a Lua function or a UnityAction object.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			obj.OnMoveStart = (UnityEngine.Events.UnityAction)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Events.UnityAction));
		}
		else
		{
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
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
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
		// Move-end handler, handled the same way.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			obj.OnMoveEnd = (UnityEngine.Events.UnityAction)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Events.UnityAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnMoveEnd = () =>
			{
				func.Call();
			};
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnDownDead(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnDownDead");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnDownDead on a nil value");
			}
		}
		// OnDownDead handler, using the same function-or-delegate branch as the other handler
		// setters.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			obj.OnDownDead = (UnityEngine.Events.UnityAction)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Events.UnityAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnDownDead = () =>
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
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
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
		// Stores the Transform used as the limit-area centre. Nothing here checks or changes
		// limitAreaRadius.
		obj.limitAreaCenterTrans = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_limitAreaRadius(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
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
		// Narrowed to float like MoveSpeed. A radius of 0 or below is stored unchanged.
		obj.limitAreaRadius = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mLocking(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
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
		// GetBoolean reads slot 3 into the field. This only sets the value and does not call the
		// Locking method.
		obj.mLocking = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Target(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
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
		// Assigns the Target Transform that get_Target returns.
		obj.Target = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AutoRotateSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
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
		// Float narrowing, as in set_MoveSpeed.
		obj.AutoRotateSpeed = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Sight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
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
		// Fetched as a RectTransform, and the type argument has to match the cast.
		obj.Sight = (UnityEngine.RectTransform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.RectTransform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RightJoystick(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RightJoystick");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RightJoystick on a nil value");
			}
		}
		// Fetched as an ETCJoystick through the same GetUnityObject call the other Unity-reference
		// setters use.
		obj.RightJoystick = (ETCJoystick)LuaScriptMgr.GetUnityObject(L, 3, typeof(ETCJoystick));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LeftControl(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LeftControl");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LeftControl on a nil value");
			}
		}
		// Fetched as a LeftJoystickControl.
		obj.LeftControl = (LeftJoystickControl)LuaScriptMgr.GetUnityObject(L, 3, typeof(LeftJoystickControl));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RightControl(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RightControl");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RightControl on a nil value");
			}
		}
		// Fetched as a RightJoystickControl.
		obj.RightControl = (RightJoystickControl)LuaScriptMgr.GetUnityObject(L, 3, typeof(RightJoystickControl));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_camControl(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SoldierControl obj = (SoldierControl)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name camControl");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index camControl on a nil value");
			}
		}
		// Last setter; fetches the CamControl reference from slot 3.
		obj.camControl = (CamControl)LuaScriptMgr.GetUnityObject(L, 3, typeof(CamControl));
		return 0;
	}

	/// <summary>
	/// Method wrapper. CheckArgsCount counts self, so soldier:SetActive(true) passes two values:
	/// the instance in slot 1 and the bool in slot 2. Unlike the field accessors, methods fetch
	/// self with GetUnityObjectSelf and pass the class name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetActive(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SoldierControl obj = (SoldierControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SoldierControl");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetActive(arg0);
		return 0;
	}

	/// <summary>
	/// Expects exactly one argument, self. A colon call such as soldier:Reset() supplies it, while
	/// a dot call with no arguments fails the count check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Reset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SoldierControl obj = (SoldierControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SoldierControl");
		obj.Reset();
		return 0;
	}

	/// <summary>
	/// Pushes the bool result and returns 1, so Lua receives it as the value of the call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetActive(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SoldierControl obj = (SoldierControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SoldierControl");
		bool o = obj.GetActive();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Self-only call forwarded to SoldierControl.PlayerBornEnd.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayerBornEnd(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SoldierControl obj = (SoldierControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SoldierControl");
		obj.PlayerBornEnd();
		return 0;
	}

	/// <summary>
	/// Self-only call, forwarded unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Refresh(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SoldierControl obj = (SoldierControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SoldierControl");
		obj.Refresh();
		return 0;
	}

	/// <summary>
	/// Takes a Vector2 from slot 2. A call with self and a vector of (0, 1) forwards (0, 1)
	/// unchanged to SoldierControl.Move.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Move(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SoldierControl obj = (SoldierControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SoldierControl");
		Vector2 arg0 = LuaScriptMgr.GetVector2(L, 2);
		obj.Move(arg0);
		return 0;
	}

	/// <summary>
	/// Self-only call. Whether OnMoveStart fires is decided inside SoldierControl, not in this
	/// wrapper.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveStart(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SoldierControl obj = (SoldierControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SoldierControl");
		obj.MoveStart();
		return 0;
	}

	/// <summary>
	/// Self-only counterpart to MoveStart.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveEnd(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SoldierControl obj = (SoldierControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SoldierControl");
		obj.MoveEnd();
		return 0;
	}

	/// <summary>
	/// Self-only call, registered separately from MoveEnd.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopMove(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SoldierControl obj = (SoldierControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SoldierControl");
		obj.StopMove();
		return 0;
	}

	/// <summary>
	/// Self-only call; MoveUp below takes the same form.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveDown(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SoldierControl obj = (SoldierControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SoldierControl");
		obj.MoveDown();
		return 0;
	}

	/// <summary>
	/// Self-only call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveUp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SoldierControl obj = (SoldierControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SoldierControl");
		obj.MoveUp();
		return 0;
	}

	/// <summary>
	/// Same argument layout as Move: self in slot 1 and a Vector2 in slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Rotate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SoldierControl obj = (SoldierControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SoldierControl");
		Vector2 arg0 = LuaScriptMgr.GetVector2(L, 2);
		obj.Rotate(arg0);
		return 0;
	}

	/// <summary>
	/// Self-only call. Any invocation of OnFireStart happens inside SoldierControl.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FireStart(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SoldierControl obj = (SoldierControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SoldierControl");
		obj.FireStart();
		return 0;
	}

	/// <summary>
	/// Self-only counterpart to FireStart.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FireEnd(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SoldierControl obj = (SoldierControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SoldierControl");
		obj.FireEnd();
		return 0;
	}

	/// <summary>
	/// Two arguments, self and a bool read from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Locking(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SoldierControl obj = (SoldierControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SoldierControl");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.Locking(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LockMonster(IntPtr L)
	{
		// Slot 2 must hold a Transform, fetched with the same GetUnityObject call the
		// Unity-reference setters use.
		LuaScriptMgr.CheckArgsCount(L, 2);
		SoldierControl obj = (SoldierControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SoldierControl");
		Transform arg0 = (Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(Transform));
		obj.LockMonster(arg0);
		return 0;
	}

	/// <summary>
	/// Self-only call. Any invocation of the OnDownDead handler happens inside SoldierControl.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DownDead(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SoldierControl obj = (SoldierControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SoldierControl");
		obj.DownDead();
		return 0;
	}

	/// <summary>
	/// Equality for ==. Both operands are cast with as, which gives null for anything that is not a
	/// UnityEngine.Object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// This uses UnityEngine.Object's == overload, so a destroyed object compares equal to
		// null. Two values that are not Unity objects both become null and compare as true.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
