/*
 * Exposes the SDKManager component to Lua scripts by registering a library of C# functions and
 * fields under its full type name. Register builds a method table and a field table and hands both
 * to LuaScriptMgr.RegisterLib, after which Lua calls reach the static functions below. Each
 * instance function reads the SDKManager from stack slot 1, reads any further arguments from slots
 * 2 and up, calls the matching C# method, and returns how many values it pushed back. The field
 * accessors read or replace static members of SDKManager, and the event setters can wrap a Lua
 * function in a delegate that calls back into Lua.
 */
using System;
using LuaInterface;

public class SimpleFramework_Manager_SDKManagerWrap 
{
	/// <summary>
	/// Installs the binding into the Lua state L. Both tables are keyed by the names Lua code uses,
	/// so renaming a string entry changes the Lua-side API even though the C# function behind it
	/// stays the same.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Every entry pairs a Lua-visible name with a static function that follows the Lua C
		// function convention: it reads its arguments from the stack of L and returns the number
		// of results it pushed. "New" maps to a function that only raises an error, and "__eq"
		// supplies the behaviour of == between two such values in Lua.
		LuaMethod[] regs = new LuaMethod[] 
        {
            new LuaMethod("Getuuid", Getuuid),
            new LuaMethod("GetGameid", GetGameid),
            new LuaMethod("GetGameversion", GetGameversion),
            new LuaMethod("GetChannelid", GetChannelid),
            new LuaMethod("GetOs", GetOs),
            new LuaMethod("GetChanneName", GetChanneName),
            new LuaMethod("MissionBegin", MissionBegin),
            new LuaMethod("MissionCompleted", MissionCompleted),
            new LuaMethod("MissionFailed", MissionFailed),
            new LuaMethod("AnalyseEvent", AnalyseEvent),
            new LuaMethod("CustomEvent", CustomEvent),
            new LuaMethod("MoreGame", MoreGame),
            new LuaMethod("GamePause", GamePause),
            new LuaMethod("ExitGame", ExitGame),
            new LuaMethod("RegisterLoginCallBack", RegisterLoginCallBack),
            new LuaMethod("RemoveLoginCallBack", RemoveLoginCallBack),
            new LuaMethod("Login", Login),
            new LuaMethod("LoginCallback", LoginCallback),
            new LuaMethod("RegisterPayCallBack", RegisterPayCallBack),
            new LuaMethod("RemovePayCallBack", RemovePayCallBack),
            new LuaMethod("UIPay", UIPay),
            new LuaMethod("VariablePay", VariablePay),
            new LuaMethod("UiPayCallback", UiPayCallback),
            new LuaMethod("UiPayBack", UiPayBack),
            new LuaMethod("Pay", Pay),
            new LuaMethod("PayCallback", PayCallback),
            new LuaMethod("RegisterReissueCallBack", RegisterReissueCallBack),
            new LuaMethod("RemoveReissueCallBack", RemoveReissueCallBack),
            new LuaMethod("Reissue", Reissue),
            new LuaMethod("ReissueCallBack", ReissueCallBack),
            new LuaMethod("ExitCallback", ExitCallback),
            new LuaMethod("RegisterQueryCallBack", RegisterQueryCallBack),
            new LuaMethod("RemoveQueryCallBack", RemoveQueryCallBack),
            new LuaMethod("QueryProduct", QueryProduct),
            new LuaMethod("QueryCallback", QueryCallback),
            new LuaMethod("RegisterCheckCallBack", RegisterCheckCallBack),
            new LuaMethod("RemoveCheckCallBack", RemoveCheckCallBack),
            new LuaMethod("CheckPayments", CheckPayments),
            new LuaMethod("CheckCallback", CheckCallback),
            new LuaMethod("New", _CreateSimpleFramework_Manager_SDKManager),
            new LuaMethod("GetClassType", GetClassType),
            new LuaMethod("__eq", Lua_Eq),
		};
		// Each field has a getter and an optional setter. The six entries with a null setter get
		// no setter here, while the five Event entries can be both read and assigned from Lua.
		LuaField[] fields = new LuaField[] 
        {
            new LuaField("UnityAds", get_UnityAds, null),
            new LuaField("Admob", get_Admob, null),
            new LuaField("szCountry", get_szCountry, null),
            new LuaField("szChannel", get_szChannel, null),
            new LuaField("szCurrencyType", get_szCurrencyType, null),
            new LuaField("szPaymentType", get_szPaymentType, null),
            new LuaField("EventLoginCallBack", get_EventLoginCallBack, set_EventLoginCallBack),
            new LuaField("EventPayCallBack", get_EventPayCallBack, set_EventPayCallBack),
            new LuaField("EventReissueCallBack", get_EventReissueCallBack, set_EventReissueCallBack),
            new LuaField("EventQueryCallBack", get_EventQueryCallBack, set_EventQueryCallBack),
            new LuaField("EventCheckCallBack", get_EventCheckCallBack, set_EventCheckCallBack),
		};

		// The final argument passes View as the base type of the registered class. The library
		// name string is the same one each instance function below hands to GetUnityObjectSelf, so
		// the two must be changed together.
		LuaScriptMgr.RegisterLib(L, "SimpleFramework.Manager.SDKManager", typeof(SimpleFramework.Manager.SDKManager), regs, fields, typeof(View));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSimpleFramework_Manager_SDKManager(IntPtr L)
	{
		// Calling New from Lua raises a Lua error carrying this message, so Lua scripts have to
		// obtain an existing SDKManager instead of making one.
		LuaDLL.luaL_error(L, "SimpleFramework.Manager.SDKManager class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the Type cached in classType instead of evaluating typeof on every call; it
		// returns 1 because exactly one value was pushed.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

    /// <summary>
    /// Cached System.Type of SDKManager, read only by GetClassType.
    /// </summary>
    static Type classType = typeof(SimpleFramework.Manager.SDKManager);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnityAds(IntPtr L)
	{
		LuaScriptMgr.Push(L, SimpleFramework.Manager.SDKManager.UnityAds);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Admob(IntPtr L)
	{
		LuaScriptMgr.Push(L, SimpleFramework.Manager.SDKManager.Admob);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_szCountry(IntPtr L)
	{
		LuaScriptMgr.Push(L, SimpleFramework.Manager.SDKManager.szCountry);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_szChannel(IntPtr L)
	{
		LuaScriptMgr.Push(L, SimpleFramework.Manager.SDKManager.szChannel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_szCurrencyType(IntPtr L)
	{
		LuaScriptMgr.Push(L, SimpleFramework.Manager.SDKManager.szCurrencyType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_szPaymentType(IntPtr L)
	{
		LuaScriptMgr.Push(L, SimpleFramework.Manager.SDKManager.szPaymentType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EventLoginCallBack(IntPtr L)
	{
		LuaScriptMgr.Push(L, (Delegate)SimpleFramework.Manager.SDKManager.EventLoginCallBack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EventPayCallBack(IntPtr L)
	{
		LuaScriptMgr.Push(L, (Delegate)SimpleFramework.Manager.SDKManager.EventPayCallBack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EventReissueCallBack(IntPtr L)
	{
		LuaScriptMgr.Push(L, (Delegate)SimpleFramework.Manager.SDKManager.EventReissueCallBack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EventQueryCallBack(IntPtr L)
	{
		LuaScriptMgr.Push(L, (Delegate)SimpleFramework.Manager.SDKManager.EventQueryCallBack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EventCheckCallBack(IntPtr L)
	{
		LuaScriptMgr.Push(L, (Delegate)SimpleFramework.Manager.SDKManager.EventCheckCallBack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EventLoginCallBack(IntPtr L)
	{
		// The Lua type of the new value picks the branch: a Lua function is wrapped in a C#
		// delegate, anything else is fetched as an existing C# object.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 // A non-function value is fetched from slot 3 through GetNetObject as an SDKCallBack
			 // and replaces the current callback directly.
			 SimpleFramework.Manager.SDKManager.EventLoginCallBack = (SimpleFramework.Manager.SDKManager.SDKCallBack)LuaScriptMgr.GetNetObject(L, 3, typeof(SimpleFramework.Manager.SDKManager.SDKCallBack));
		}
		else
		{
			// The Lua function is captured, together with L, by the lambda below, so it stays
			// referenced for as long as the delegate is stored in EventLoginCallBack.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			SimpleFramework.Manager.SDKManager.EventLoginCallBack = (param0) =>
			{
				// Each invocation follows the same sequence: BeginPCall returns the stack top it
				// starts from, the arguments are pushed, PCall is told how many arguments follow
				// that top, and EndPCall is given the same top to close the call. The count given
				// to PCall has to match the number of pushes, here 1.
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		// An assignment yields no value to Lua, so nothing is pushed and 0 is returned.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EventPayCallBack(IntPtr L)
	{
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 SimpleFramework.Manager.SDKManager.EventPayCallBack = (SimpleFramework.Manager.SDKManager.SDKPayBack)LuaScriptMgr.GetNetObject(L, 3, typeof(SimpleFramework.Manager.SDKManager.SDKPayBack));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			SimpleFramework.Manager.SDKManager.EventPayCallBack = (param0, param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EventReissueCallBack(IntPtr L)
	{
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 SimpleFramework.Manager.SDKManager.EventReissueCallBack = (SimpleFramework.Manager.SDKManager.SDKPayBack)LuaScriptMgr.GetNetObject(L, 3, typeof(SimpleFramework.Manager.SDKManager.SDKPayBack));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			SimpleFramework.Manager.SDKManager.EventReissueCallBack = (param0, param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EventQueryCallBack(IntPtr L)
	{
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 SimpleFramework.Manager.SDKManager.EventQueryCallBack = (SimpleFramework.Manager.SDKManager.SDKCallBack)LuaScriptMgr.GetNetObject(L, 3, typeof(SimpleFramework.Manager.SDKManager.SDKCallBack));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			SimpleFramework.Manager.SDKManager.EventQueryCallBack = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EventCheckCallBack(IntPtr L)
	{
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 SimpleFramework.Manager.SDKManager.EventCheckCallBack = (SimpleFramework.Manager.SDKManager.SDKCallBack)LuaScriptMgr.GetNetObject(L, 3, typeof(SimpleFramework.Manager.SDKManager.SDKCallBack));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			SimpleFramework.Manager.SDKManager.EventCheckCallBack = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Getuuid(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
		string o = obj.Getuuid();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGameid(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
		string o = obj.GetGameid();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGameversion(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
		string o = obj.GetGameversion();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetChannelid(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
		string o = obj.GetChannelid();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOs(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
		string o = obj.GetOs();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetChanneName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
		string o = obj.GetChanneName();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MissionBegin(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.MissionBegin(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MissionCompleted(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.MissionCompleted(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MissionFailed(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.MissionFailed(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AnalyseEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 3);
		obj.AnalyseEvent(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CustomEvent(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.CustomEvent(arg0);
			return 0;
		}
		else if (count == 4)
		{
			SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			object[] arg1 = LuaScriptMgr.GetArrayObject<object>(L, 3);
			object[] arg2 = LuaScriptMgr.GetArrayObject<object>(L, 4);
			obj.CustomEvent(arg0,arg1,arg2);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: SimpleFramework.Manager.SDKManager.CustomEvent");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoreGame(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
		obj.MoreGame();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GamePause(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
		obj.GamePause();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ExitGame(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
		obj.ExitGame();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisterLoginCallBack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 2);
		obj.RegisterLoginCallBack(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveLoginCallBack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
		obj.RemoveLoginCallBack();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Login(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
		obj.Login();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoginCallback(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.LoginCallback(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisterPayCallBack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 2);
		obj.RegisterPayCallBack(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemovePayCallBack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
		obj.RemovePayCallBack();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UIPay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
		object[] arg0 = LuaScriptMgr.GetArrayObject<object>(L, 2);
		obj.UIPay(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int VariablePay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
		object[] arg0 = LuaScriptMgr.GetArrayObject<object>(L, 2);
		obj.VariablePay(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UiPayCallback(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.UiPayCallback(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UiPayBack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
		obj.UiPayBack();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Pay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
		object[] arg0 = LuaScriptMgr.GetArrayObject<object>(L, 2);
		obj.Pay(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PayCallback(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.PayCallback(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisterReissueCallBack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 2);
		obj.RegisterReissueCallBack(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveReissueCallBack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
		obj.RemoveReissueCallBack();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Reissue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
		obj.Reissue();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReissueCallBack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.ReissueCallBack(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ExitCallback(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.ExitCallback(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisterQueryCallBack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 2);
		obj.RegisterQueryCallBack(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveQueryCallBack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
		obj.RemoveQueryCallBack();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int QueryProduct(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
		obj.QueryProduct();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int QueryCallback(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.QueryCallback(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisterCheckCallBack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 2);
		obj.RegisterCheckCallBack(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveCheckCallBack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
		obj.RemoveCheckCallBack();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckPayments(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
		obj.CheckPayments();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckCallback(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SimpleFramework.Manager.SDKManager obj = (SimpleFramework.Manager.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SimpleFramework.Manager.SDKManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.CheckCallback(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
