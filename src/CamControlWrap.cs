/*
 * Exposes a CamControl component to Lua scripts through the LuaInterface bridge. Register builds a
 * table of method wrappers and a table of field accessors, then hands both to
 * LuaScriptMgr.RegisterLib under the global name CamControl. Each field accessor reads the target
 * component from Lua stack slot 1; setters also read the new value from slot 3, convert it to the
 * field's C# type and assign it straight onto the component. Each method wrapper checks the
 * argument count (self included), converts the arguments in order and forwards them to the
 * CamControl method of the same name. Apart from the cached class type, the wrappers hold no
 * state, so every call acts on whichever component Lua passes in.
 */
using UnityEngine;
using LuaInterface;
using System;
using DG.Tweening;

public class CamControlWrap
{
	/// <summary>
	/// Must run against a live Lua state before any script touches CamControl. The string in each
	/// entry is the key Lua code uses. Changing a string breaks existing Lua callers even if the C#
	/// method it points to is unchanged.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// The "New" entry maps to a wrapper that only raises an error. The "__eq" entry installs
		// Lua_Eq, so Lua's == on two CamControl values compares the underlying Unity objects.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("InitCam", InitCam),
			new LuaMethod("Reset", Reset),
			new LuaMethod("SetState", SetState),
			new LuaMethod("PlayerLand", PlayerLand),
			new LuaMethod("PlayerLand_GuideState1", PlayerLand_GuideState1),
			new LuaMethod("SetCameraFollowBoss", SetCameraFollowBoss),
			new LuaMethod("ReSetCameraFollowBoss", ReSetCameraFollowBoss),
			new LuaMethod("BornEnd", BornEnd),
			new LuaMethod("BornEnd_Guide", BornEnd_Guide),
			new LuaMethod("EliteWarning", EliteWarning),
			new LuaMethod("EliteBorn", EliteBorn),
			new LuaMethod("EliteBornLand", EliteBornLand),
			new LuaMethod("GameOver", GameOver),
			new LuaMethod("PlayerTimeEnd", PlayerTimeEnd),
			new LuaMethod("PlayerTimeFull", PlayerTimeFull),
			new LuaMethod("PlayerTimeOver", PlayerTimeOver),
			new LuaMethod("PlayerTimeOverBack", PlayerTimeOverBack),
			new LuaMethod("PlayerDead", PlayerDead),
			new LuaMethod("PlayerRelive", PlayerRelive),
			new LuaMethod("GamePause", GamePause),
			new LuaMethod("GameResume", GameResume),
			new LuaMethod("DoShake", DoShake),
			new LuaMethod("PlayerSuccess", PlayerSuccess),
			new LuaMethod("SuccessEnd", SuccessEnd),
			new LuaMethod("New", _CreateCamControl),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each LuaField pairs a getter with a setter under one Lua key. The setters take the
		// object from slot 1 and the value from slot 3; slot 2 is never read by them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("player", get_player, set_player),
			new LuaField("FllowTarget", get_FllowTarget, set_FllowTarget),
			new LuaField("SuccessLook", get_SuccessLook, set_SuccessLook),
			new LuaField("Shake", get_Shake, set_Shake),
			new LuaField("TargetBoss", get_TargetBoss, set_TargetBoss),
			new LuaField("BornTime", get_BornTime, set_BornTime),
			new LuaField("bornOffset", get_bornOffset, set_bornOffset),
			new LuaField("BornPoints", get_BornPoints, set_BornPoints),
			new LuaField("EliteBornTime", get_EliteBornTime, set_EliteBornTime),
			new LuaField("EliteBornOffset", get_EliteBornOffset, set_EliteBornOffset),
			new LuaField("offset", get_offset, set_offset),
			new LuaField("BossOffset", get_BossOffset, set_BossOffset),
			new LuaField("ThresholdDis", get_ThresholdDis, set_ThresholdDis),
			new LuaField("HeightFix", get_HeightFix, set_HeightFix),
			new LuaField("CenterOffset", get_CenterOffset, set_CenterOffset),
			new LuaField("CenterMoveSmoothing", get_CenterMoveSmoothing, set_CenterMoveSmoothing),
			new LuaField("lookOriSmoothing", get_lookOriSmoothing, set_lookOriSmoothing),
			new LuaField("DeadTime", get_DeadTime, set_DeadTime),
			new LuaField("DeadPoints", get_DeadPoints, set_DeadPoints),
			new LuaField("SuccessTime", get_SuccessTime, set_SuccessTime),
			new LuaField("OnBornEnd", get_OnBornEnd, set_OnBornEnd),
			new LuaField("OnEliteBornEnd", get_OnEliteBornEnd, set_OnEliteBornEnd),
			new LuaField("OnTimeOverEnd", get_OnTimeOverEnd, set_OnTimeOverEnd),
			new LuaField("mHaveConversion", get_mHaveConversion, set_mHaveConversion),
			new LuaField("Controls", get_Controls, set_Controls),
		};

		// The last argument names MonoBehaviour as the base type for this registration, alongside
		// the CamControl type and the two tables built above.
		LuaScriptMgr.RegisterLib(L, "CamControl", typeof(CamControl), regs, fields, typeof(MonoBehaviour));
	}

	/// <summary>
	/// Bound to CamControl.New. Instances cannot be created from Lua, so any call raises a Lua
	/// error carrying this message and pushes no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCamControl(IntPtr L)
	{
		LuaDLL.luaL_error(L, "CamControl class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Returns the System.Type for CamControl to Lua as a single value; the 1 is the count of
	/// values pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Initialised once when CamControlWrap's static fields are set up, then shared by every
	/// GetClassType call.
	/// </summary>
	static Type classType = typeof(CamControl);

	/// <summary>
	/// Each get_ method below follows this shape. It resolves slot 1 to a CamControl; if that gives
	/// null, it raises an error whose text depends on the Lua type in slot 1. Otherwise it pushes
	/// the field's current value and returns 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_player(IntPtr L)
	{
		// GetLuaObject maps the Lua value in slot 1 back to its C# object. The cast then throws
		// InvalidCastException if a non-null object of another type is there.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			// Only reached when slot 1 resolved to null. The Lua type is checked here so the
			// message can say what was actually indexed.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// Example: reading player on a Lua table gives "unknown member name player", while
			// reading it through a nil variable gives "attempt to index player on a nil value".
			// luaL_error raises a Lua error, which in the Lua C API does not return normally.
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name player");
			else
				LuaDLL.luaL_error(L, "attempt to index player on a nil value");
		}

		// player is a Transform (set_player reads one), so Lua receives the scene object itself
		// rather than a snapshot of its position.
		LuaScriptMgr.Push(L, obj.player);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FllowTarget(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name FllowTarget");
			else
				LuaDLL.luaL_error(L, "attempt to index FllowTarget on a nil value");
		}

		// FllowTarget is also a Transform. The key keeps this exact spelling, and Lua keys are
		// case- and spelling-sensitive.
		LuaScriptMgr.Push(L, obj.FllowTarget);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SuccessLook(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SuccessLook");
			else
				LuaDLL.luaL_error(L, "attempt to index SuccessLook on a nil value");
		}

		// SuccessLook is a Transform, pushed the same way as player.
		LuaScriptMgr.Push(L, obj.SuccessLook);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Shake(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Shake");
			else
				LuaDLL.luaL_error(L, "attempt to index Shake on a nil value");
		}

		// Shake holds a DOTweenAnimation component (see set_Shake). Lua gets a reference to that
		// component, not its settings.
		LuaScriptMgr.Push(L, obj.Shake);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TargetBoss(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TargetBoss");
			else
				LuaDLL.luaL_error(L, "attempt to index TargetBoss on a nil value");
		}

		// Reports only the current TargetBoss Transform. SetCameraFollowBoss and
		// ReSetCameraFollowBoss below also take a Transform, but this getter does not call them.
		LuaScriptMgr.Push(L, obj.TargetBoss);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BornTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name BornTime");
			else
				LuaDLL.luaL_error(L, "attempt to index BornTime on a nil value");
		}

		// BornTime is a float, which Lua receives as a number.
		LuaScriptMgr.Push(L, obj.BornTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bornOffset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name bornOffset");
			else
				LuaDLL.luaL_error(L, "attempt to index bornOffset on a nil value");
		}

		// The Lua key is bornOffset with a lowercase b, unlike EliteBornOffset and BossOffset. A
		// script writing BornOffset hits the "unknown member name" branch.
		LuaScriptMgr.Push(L, obj.bornOffset);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BornPoints(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name BornPoints");
			else
				LuaDLL.luaL_error(L, "attempt to index BornPoints on a nil value");
		}

		// PushArray is used instead of Push because BornPoints is a Vector3 array; set_BornPoints
		// reads it back with GetArrayObject<Vector3>.
		LuaScriptMgr.PushArray(L, obj.BornPoints);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EliteBornTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EliteBornTime");
			else
				LuaDLL.luaL_error(L, "attempt to index EliteBornTime on a nil value");
		}

		// EliteBornTime is a float, pushed as a Lua number.
		LuaScriptMgr.Push(L, obj.EliteBornTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EliteBornOffset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EliteBornOffset");
			else
				LuaDLL.luaL_error(L, "attempt to index EliteBornOffset on a nil value");
		}

		// EliteBornOffset is a Vector3 value.
		LuaScriptMgr.Push(L, obj.EliteBornOffset);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_offset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name offset");
			else
				LuaDLL.luaL_error(L, "attempt to index offset on a nil value");
		}

		// Vector3 is a struct, so the value handed to Lua is detached from the field. To move the
		// camera offset, Lua must assign a whole vector back, which goes through set_offset.
		LuaScriptMgr.Push(L, obj.offset);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BossOffset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name BossOffset");
			else
				LuaDLL.luaL_error(L, "attempt to index BossOffset on a nil value");
		}

		// BossOffset is a Vector3 pushed by value, like offset. Editing the Lua copy does not
		// change the component.
		LuaScriptMgr.Push(L, obj.BossOffset);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ThresholdDis(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ThresholdDis");
			else
				LuaDLL.luaL_error(L, "attempt to index ThresholdDis on a nil value");
		}

		// ThresholdDis is a float read by set_ThresholdDis from a Lua number.
		LuaScriptMgr.Push(L, obj.ThresholdDis);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HeightFix(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name HeightFix");
			else
				LuaDLL.luaL_error(L, "attempt to index HeightFix on a nil value");
		}

		// HeightFix is a float.
		LuaScriptMgr.Push(L, obj.HeightFix);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CenterOffset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CenterOffset");
			else
				LuaDLL.luaL_error(L, "attempt to index CenterOffset on a nil value");
		}

		// CenterOffset is a single float here, not a Vector3 like offset and BossOffset. Its
		// setter reads a number.
		LuaScriptMgr.Push(L, obj.CenterOffset);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CenterMoveSmoothing(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CenterMoveSmoothing");
			else
				LuaDLL.luaL_error(L, "attempt to index CenterMoveSmoothing on a nil value");
		}

		// CenterMoveSmoothing is a float.
		LuaScriptMgr.Push(L, obj.CenterMoveSmoothing);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_lookOriSmoothing(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name lookOriSmoothing");
			else
				LuaDLL.luaL_error(L, "attempt to index lookOriSmoothing on a nil value");
		}

		// lookOriSmoothing is a float, with the lowercase key as written.
		LuaScriptMgr.Push(L, obj.lookOriSmoothing);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DeadTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DeadTime");
			else
				LuaDLL.luaL_error(L, "attempt to index DeadTime on a nil value");
		}

		// DeadTime is a float.
		LuaScriptMgr.Push(L, obj.DeadTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DeadPoints(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DeadPoints");
			else
				LuaDLL.luaL_error(L, "attempt to index DeadPoints on a nil value");
		}

		// DeadPoints is a Vector3 array like BornPoints, so it also goes through PushArray.
		LuaScriptMgr.PushArray(L, obj.DeadPoints);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SuccessTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SuccessTime");
			else
				LuaDLL.luaL_error(L, "attempt to index SuccessTime on a nil value");
		}

		// SuccessTime is a float.
		LuaScriptMgr.Push(L, obj.SuccessTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnBornEnd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name OnBornEnd");
			else
				LuaDLL.luaL_error(L, "attempt to index OnBornEnd on a nil value");
		}

		// OnBornEnd is a UnityAction delegate. If a Lua function was assigned earlier, Lua gets
		// back the wrapping delegate built in set_OnBornEnd, not the original function.
		LuaScriptMgr.Push(L, obj.OnBornEnd);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnEliteBornEnd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name OnEliteBornEnd");
			else
				LuaDLL.luaL_error(L, "attempt to index OnEliteBornEnd on a nil value");
		}

		// OnEliteBornEnd is pushed as a .NET UnityAction delegate, the same way as OnBornEnd.
		LuaScriptMgr.Push(L, obj.OnEliteBornEnd);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnTimeOverEnd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name OnTimeOverEnd");
			else
				LuaDLL.luaL_error(L, "attempt to index OnTimeOverEnd on a nil value");
		}

		// OnTimeOverEnd is pushed as a UnityAction delegate.
		LuaScriptMgr.Push(L, obj.OnTimeOverEnd);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mHaveConversion(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name mHaveConversion");
			else
				LuaDLL.luaL_error(L, "attempt to index mHaveConversion on a nil value");
		}

		// mHaveConversion is a bool and arrives in Lua as a boolean.
		LuaScriptMgr.Push(L, obj.mHaveConversion);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Controls(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Controls");
			else
				LuaDLL.luaL_error(L, "attempt to index Controls on a nil value");
		}

		// Controls is a ControlState (see set_Controls), pushed as a .NET object.
		LuaScriptMgr.Push(L, obj.Controls);
		return 1;
	}

	/// <summary>
	/// Each set_ method below repeats the slot-1 check from the getters. It then converts slot 3,
	/// the value Lua is assigning (as in cam.player = t), and stores it. It returns 0 because
	/// nothing is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_player(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name player");
			else
				LuaDLL.luaL_error(L, "attempt to index player on a nil value");
		}

		// The slot-3 value is fetched as a Unity object of type Transform and cast, replacing
		// whatever player held before.
		obj.player = (Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FllowTarget(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name FllowTarget");
			else
				LuaDLL.luaL_error(L, "attempt to index FllowTarget on a nil value");
		}

		// Replaces FllowTarget with the Transform in slot 3.
		obj.FllowTarget = (Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SuccessLook(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SuccessLook");
			else
				LuaDLL.luaL_error(L, "attempt to index SuccessLook on a nil value");
		}

		// Replaces SuccessLook with the Transform in slot 3.
		obj.SuccessLook = (Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Shake(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Shake");
			else
				LuaDLL.luaL_error(L, "attempt to index Shake on a nil value");
		}

		// Slot 3 must hold a DOTweenAnimation component, not the GameObject it sits on; the cast
		// targets DOTweenAnimation.
		obj.Shake = (DOTweenAnimation)LuaScriptMgr.GetUnityObject(L, 3, typeof(DOTweenAnimation));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TargetBoss(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TargetBoss");
			else
				LuaDLL.luaL_error(L, "attempt to index TargetBoss on a nil value");
		}

		// Assigns TargetBoss directly, without the extra float argument that SetCameraFollowBoss
		// takes.
		obj.TargetBoss = (Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BornTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name BornTime");
			else
				LuaDLL.luaL_error(L, "attempt to index BornTime on a nil value");
		}

		// GetNumber returns a double and the cast narrows it to float. For example, 0.1 is stored
		// as the nearest float value, not exactly 0.1.
		obj.BornTime = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bornOffset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name bornOffset");
			else
				LuaDLL.luaL_error(L, "attempt to index bornOffset on a nil value");
		}

		// GetVector3 reads the Lua vector in slot 3 into a new struct that is stored in
		// bornOffset.
		obj.bornOffset = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BornPoints(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name BornPoints");
			else
				LuaDLL.luaL_error(L, "attempt to index BornPoints on a nil value");
		}

		// Replaces the whole array at once. There is no per-element setter, so changing one spawn
		// point means assigning a full array.
		obj.BornPoints = LuaScriptMgr.GetArrayObject<Vector3>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EliteBornTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EliteBornTime");
			else
				LuaDLL.luaL_error(L, "attempt to index EliteBornTime on a nil value");
		}

		// Narrowed from double to float like BornTime.
		obj.EliteBornTime = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EliteBornOffset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EliteBornOffset");
			else
				LuaDLL.luaL_error(L, "attempt to index EliteBornOffset on a nil value");
		}

		// Stores a new Vector3 read from slot 3.
		obj.EliteBornOffset = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_offset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name offset");
			else
				LuaDLL.luaL_error(L, "attempt to index offset on a nil value");
		}

		// offset gets a new struct read from slot 3. This is the only way Lua can change it, since
		// the getter hands out a copy.
		obj.offset = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BossOffset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name BossOffset");
			else
				LuaDLL.luaL_error(L, "attempt to index BossOffset on a nil value");
		}

		// BossOffset is replaced with the Vector3 in slot 3.
		obj.BossOffset = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ThresholdDis(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ThresholdDis");
			else
				LuaDLL.luaL_error(L, "attempt to index ThresholdDis on a nil value");
		}

		// Lua number narrowed to float.
		obj.ThresholdDis = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HeightFix(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name HeightFix");
			else
				LuaDLL.luaL_error(L, "attempt to index HeightFix on a nil value");
		}

		// Lua number narrowed to float.
		obj.HeightFix = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CenterOffset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CenterOffset");
			else
				LuaDLL.luaL_error(L, "attempt to index CenterOffset on a nil value");
		}

		// Reads a plain number, matching CenterOffset being a float.
		obj.CenterOffset = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CenterMoveSmoothing(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CenterMoveSmoothing");
			else
				LuaDLL.luaL_error(L, "attempt to index CenterMoveSmoothing on a nil value");
		}

		// Lua number narrowed to float.
		obj.CenterMoveSmoothing = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_lookOriSmoothing(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name lookOriSmoothing");
			else
				LuaDLL.luaL_error(L, "attempt to index lookOriSmoothing on a nil value");
		}

		// Lua number narrowed to float.
		obj.lookOriSmoothing = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DeadTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DeadTime");
			else
				LuaDLL.luaL_error(L, "attempt to index DeadTime on a nil value");
		}

		// Lua number narrowed to float.
		obj.DeadTime = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DeadPoints(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DeadPoints");
			else
				LuaDLL.luaL_error(L, "attempt to index DeadPoints on a nil value");
		}

		// Replaces DeadPoints as a whole with a Vector3 array built from slot 3.
		obj.DeadPoints = LuaScriptMgr.GetArrayObject<Vector3>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SuccessTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SuccessTime");
			else
				LuaDLL.luaL_error(L, "attempt to index SuccessTime on a nil value");
		}

		// Lua number narrowed to float.
		obj.SuccessTime = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Callback setter that accepts either a Lua function or a .NET UnityAction in slot 3. Each
	/// assignment replaces the stored delegate rather than adding to it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnBornEnd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name OnBornEnd");
			else
				LuaDLL.luaL_error(L, "attempt to index OnBornEnd on a nil value");
		}

		// The Lua type of the assigned value decides how it is converted.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// Any non-function value goes through GetNetObject as a UnityAction, so a delegate
			// created on the C# side is stored as is.
			obj.OnBornEnd = (UnityEngine.Events.UnityAction)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Events.UnityAction));
		}
		else
		{
			// A Lua function is wrapped in a closure that calls func.Call() with no arguments and
			// ignores any results. The closure keeps func referenced for as long as the delegate
			// is stored.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnBornEnd = () => {func.Call(); };
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnEliteBornEnd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name OnEliteBornEnd");
			else
				LuaDLL.luaL_error(L, "attempt to index OnEliteBornEnd on a nil value");
		}

		// Same two-way conversion as set_OnBornEnd, applied to OnEliteBornEnd.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			obj.OnEliteBornEnd = (UnityEngine.Events.UnityAction)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Events.UnityAction));
		}
		else
		{
			// The wrapping closure calls the Lua function with no arguments each time the delegate
			// fires.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnEliteBornEnd = () => {func.Call(); };
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnTimeOverEnd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name OnTimeOverEnd");
			else
				LuaDLL.luaL_error(L, "attempt to index OnTimeOverEnd on a nil value");
		}

		// Same two-way conversion, applied to OnTimeOverEnd.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			obj.OnTimeOverEnd = (UnityEngine.Events.UnityAction)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Events.UnityAction));
		}
		else
		{
			// Wraps the Lua function so it can be stored as a UnityAction.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnTimeOverEnd = () => {func.Call(); };
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mHaveConversion(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name mHaveConversion");
			else
				LuaDLL.luaL_error(L, "attempt to index mHaveConversion on a nil value");
		}

		// Slot 3 is read as a boolean.
		obj.mHaveConversion = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Controls(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CamControl obj = (CamControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Controls");
			else
				LuaDLL.luaL_error(L, "attempt to index Controls on a nil value");
		}

		// Slot 3 is fetched as a .NET object of type ControlState and cast before being stored.
		obj.Controls = (ControlState)LuaScriptMgr.GetNetObject(L, 3, typeof(ControlState));
		return 0;
	}

	/// <summary>
	/// Called from Lua as cam:InitCam(flag). The colon syntax puts the component in slot 1 and the
	/// flag in slot 2, hence the count of 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitCam(IntPtr L)
	{
		// The count includes self. A call such as cam:InitCam() with no flag fails here before
		// anything is converted.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetUnityObjectSelf reads the receiver from slot 1 and is given the class name
		// "CamControl".
		CamControl obj = (CamControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CamControl");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.InitCam(arg0);
		return 0;
	}

	/// <summary>
	/// Takes only self, so exactly one stack slot is expected. Returns 0, so Lua gets no values
	/// back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Reset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CamControl obj = (CamControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CamControl");
		obj.Reset();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetState(IntPtr L)
	{
		// Two slots: self and the new state.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CamControl obj = (CamControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CamControl");
		// The state is fetched with GetNetObject as a CamControl.CameraState, not with GetNumber.
		// Lua must pass a value the bridge maps to that type.
		CamControl.CameraState arg0 = (CamControl.CameraState)LuaScriptMgr.GetNetObject(L, 2, typeof(CamControl.CameraState));
		obj.SetState(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayerLand(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CamControl obj = (CamControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CamControl");
		obj.PlayerLand();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayerLand_GuideState1(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CamControl obj = (CamControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CamControl");
		obj.PlayerLand_GuideState1();
		return 0;
	}

	/// <summary>
	/// Three slots. For example, cam:SetCameraFollowBoss(boss, 1.5) forwards boss as a Transform
	/// and 1.5 narrowed to float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCameraFollowBoss(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CamControl obj = (CamControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CamControl");
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.SetCameraFollowBoss(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReSetCameraFollowBoss(IntPtr L)
	{
		// Two slots: self and the boss Transform, with no float argument, unlike
		// SetCameraFollowBoss.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CamControl obj = (CamControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CamControl");
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		obj.ReSetCameraFollowBoss(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BornEnd(IntPtr L)
	{
		// BornEnd and the parameterless wrappers after it take only self and forward the call.
		// Passing extra arguments fails the count check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CamControl obj = (CamControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CamControl");
		obj.BornEnd();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BornEnd_Guide(IntPtr L)
	{
		// Only self is accepted.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CamControl obj = (CamControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CamControl");
		obj.BornEnd_Guide();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EliteWarning(IntPtr L)
	{
		// Only self is accepted.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CamControl obj = (CamControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CamControl");
		obj.EliteWarning();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EliteBorn(IntPtr L)
	{
		// Two slots: self and a Transform, which is forwarded to EliteBorn.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CamControl obj = (CamControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CamControl");
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		obj.EliteBorn(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EliteBornLand(IntPtr L)
	{
		// Only self is accepted.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CamControl obj = (CamControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CamControl");
		obj.EliteBornLand();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GameOver(IntPtr L)
	{
		// Only self is accepted.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CamControl obj = (CamControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CamControl");
		obj.GameOver();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayerTimeEnd(IntPtr L)
	{
		// Only self is accepted.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CamControl obj = (CamControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CamControl");
		obj.PlayerTimeEnd();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayerTimeFull(IntPtr L)
	{
		// Only self is accepted.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CamControl obj = (CamControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CamControl");
		obj.PlayerTimeFull();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayerTimeOver(IntPtr L)
	{
		// Only self is accepted.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CamControl obj = (CamControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CamControl");
		obj.PlayerTimeOver();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayerTimeOverBack(IntPtr L)
	{
		// Only self is accepted.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CamControl obj = (CamControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CamControl");
		obj.PlayerTimeOverBack();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayerDead(IntPtr L)
	{
		// Only self is accepted.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CamControl obj = (CamControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CamControl");
		obj.PlayerDead();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayerRelive(IntPtr L)
	{
		// Only self is accepted.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CamControl obj = (CamControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CamControl");
		obj.PlayerRelive();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GamePause(IntPtr L)
	{
		// Only self is accepted.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CamControl obj = (CamControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CamControl");
		obj.GamePause();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GameResume(IntPtr L)
	{
		// Only self is accepted.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CamControl obj = (CamControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CamControl");
		obj.GameResume();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoShake(IntPtr L)
	{
		// Only self is accepted.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CamControl obj = (CamControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CamControl");
		obj.DoShake();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayerSuccess(IntPtr L)
	{
		// Only self is accepted.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CamControl obj = (CamControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CamControl");
		obj.PlayerSuccess();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SuccessEnd(IntPtr L)
	{
		// Only self is accepted.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CamControl obj = (CamControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CamControl");
		obj.SuccessEnd();
		return 0;
	}

	/// <summary>
	/// Equality metamethod for Lua's == on CamControl values. It always receives exactly two
	/// operands.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as-conversion yields null for any value that is not a UnityEngine.Object, including
		// nil.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// This uses UnityEngine.Object's overloaded ==. Two values that are both not Unity objects
		// become null and therefore compare as equal.
		bool o = obj1 == obj2;
		// Pushes the comparison result as a Lua boolean and returns 1.
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
