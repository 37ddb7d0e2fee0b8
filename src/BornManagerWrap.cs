/*
 * Exposes the BornManager MonoBehaviour to Lua. Register lists fifteen forwarding callbacks plus
 * New, GetClassType and __eq, with an empty field table, and passes them to
 * LuaScriptMgr.RegisterLib. Each forwarding callback checks the argument count, resolves the
 * component in slot 1, converts the remaining slots to C# types in order, and calls the
 * BornManager method of the same name. Callbacks whose method has a result push exactly one value
 * and return 1; the rest return 0. No state is kept between calls apart from the cached Type.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
public class BornManagerWrap
{
	static Type classType = typeof(BornManager);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("ActiveBorn", ActiveBorn),
			new LuaMethod("UseBorn", UseBorn),
			new LuaMethod("BackBorn", BackBorn),
			new LuaMethod("GetBorn", GetBorn),
			new LuaMethod("GetBornType", GetBornType),
			new LuaMethod("GetRunAwayPosition", GetRunAwayPosition),
			new LuaMethod("GetItemBornPos", GetItemBornPos),
			new LuaMethod("ResetItemPosLeftIndexs", ResetItemPosLeftIndexs),
			new LuaMethod("GetRandomItemBornPos", GetRandomItemBornPos),
			new LuaMethod("GetItemBornPosByIndex", GetItemBornPosByIndex),
			new LuaMethod("ReleaseItemPosByIndex", ReleaseItemPosByIndex),
			new LuaMethod("GetBornNearPos", GetBornNearPos),
			new LuaMethod("GetNearPos", GetNearPos),
			new LuaMethod("GetPlayerPos", GetPlayerPos),
			new LuaMethod("GetPlayerBornPos", GetPlayerBornPos),
			new LuaMethod("New", _CreateBornManager),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// The table is empty, so no BornManager field or property can be read or written from Lua
		// through this registration.
		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "BornManager", typeof(BornManager), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateBornManager(IntPtr L)
	{
		// luaL_error does not return, so Lua calls to BornManager.New always fail here.
		LuaDLL.luaL_error(L, "BornManager class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ActiveBorn(IntPtr L)
	{
		// The count includes self in slot 1, so Lua passes three arguments after the manager.
		LuaScriptMgr.CheckArgsCount(L, 4);
		BornManager obj = (BornManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BornManager");
		// Lua numbers arrive as doubles, and the int cast truncates toward zero. For example, 4.8
		// becomes 4.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.ActiveBorn(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UseBorn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BornManager obj = (BornManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BornManager");
		// UseBorn and BackBorn share this shape: a single Born component is read from slot 2 and
		// passed straight through.
		Born arg0 = (Born)LuaScriptMgr.GetUnityObject(L, 2, typeof(Born));
		obj.UseBorn(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BackBorn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BornManager obj = (BornManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BornManager");
		Born arg0 = (Born)LuaScriptMgr.GetUnityObject(L, 2, typeof(Born));
		obj.BackBorn(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBorn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		BornManager obj = (BornManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BornManager");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The middle argument is narrowed from double to float, so precision beyond about seven
		// significant digits is lost.
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		Born o = obj.GetBorn(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBornType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		BornManager obj = (BornManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BornManager");
		// The list is fetched with GetNetObject rather than GetUnityObject because List<Born> is a
		// plain .NET object, not a UnityEngine.Object.
		List<Born> arg0 = (List<Born>)LuaScriptMgr.GetNetObject(L, 2, typeof(List<Born>));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		Born o = obj.GetBornType(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRunAwayPosition(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		BornManager obj = (BornManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BornManager");
		// GetVector3 reads slot 2 as a Vector3, and the Vector3 result goes back through the
		// matching Push overload.
		Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		Vector3 o = obj.GetRunAwayPosition(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetItemBornPos(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BornManager obj = (BornManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BornManager");
		Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		Vector3 o = obj.GetItemBornPos(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetItemPosLeftIndexs(IntPtr L)
	{
		// Only self is expected, so Lua calls this with no further arguments.
		LuaScriptMgr.CheckArgsCount(L, 1);
		BornManager obj = (BornManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BornManager");
		obj.ResetItemPosLeftIndexs();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRandomItemBornPos(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BornManager obj = (BornManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BornManager");
		// The int result reaches Lua as a number.
		int o = obj.GetRandomItemBornPos();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetItemBornPosByIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BornManager obj = (BornManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BornManager");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		Vector3 o = obj.GetItemBornPosByIndex(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReleaseItemPosByIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BornManager obj = (BornManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BornManager");
		// A fractional index from Lua is truncated, so 3.7 releases index 3.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.ReleaseItemPosByIndex(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBornNearPos(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		BornManager obj = (BornManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BornManager");
		Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		List<Born> arg1 = (List<Born>)LuaScriptMgr.GetNetObject(L, 3, typeof(List<Born>));
		Vector3 o = obj.GetBornNearPos(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNearPos(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		BornManager obj = (BornManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BornManager");
		// Slot 2 must hold a UnityEngine.Transform, because it is fetched with GetUnityObject
		// against that type.
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		Vector3 o = obj.GetNearPos(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPlayerPos(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BornManager obj = (BornManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BornManager");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		Vector3 o = obj.GetPlayerPos(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPlayerBornPos(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BornManager obj = (BornManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BornManager");
		// The index is truncated toward zero like the other int arguments in this file.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		Vector3 o = obj.GetPlayerBornPos(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as operator makes any value that is not a UnityEngine.Object null, so two such
		// values compare equal. Unity's overloaded == also equates a destroyed object with null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
