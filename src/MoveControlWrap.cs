/*
 * Exposes the MoveControl component to Lua scripts by registering a library table named
 * "MoveControl" whose methods and fields are static callbacks. Each callback reads its arguments
 * from the Lua stack that L points to and converts them through LuaScriptMgr. It then acts on the
 * MoveControl instance found at stack index 1, pushes any result back, and returns the number of
 * values it pushed. Register must run on a Lua state before scripts use the table; after that,
 * every call from Lua lands in one of the static functions here. Field accessors report nil or
 * table misuse themselves, while method wrappers rely on CheckArgsCount and GetUnityObjectSelf.
 */
using System;
using LuaInterface;

public class MoveControlWrap
{
	/// <summary>
	/// Builds the method and field tables and hands them to LuaScriptMgr.RegisterLib, along with
	/// typeof(MoveControl) and MonoBehaviour as the base type. Scripts call the string names given
	/// here, so renaming a C# method leaves the Lua name unchanged, but editing a string changes
	/// what scripts must call.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs a Lua name with its callback. "New" points at a function that only
		// raises an error. "__eq" is Lua's equality metamethod, so == between two MoveControl
		// values in Lua goes through Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetSpeedValue", SetSpeedValue),
			new LuaMethod("GetSpeedValue", GetSpeedValue),
			new LuaMethod("SetSpeedDir", SetSpeedDir),
			new LuaMethod("GetSpeedDir", GetSpeedDir),
			new LuaMethod("SetSpeed", SetSpeed),
			new LuaMethod("GetSpeed", GetSpeed),
			new LuaMethod("SetGlobalSpeed", SetGlobalSpeed),
			new LuaMethod("Move", Move),
			new LuaMethod("IsMoveing", IsMoveing),
			new LuaMethod("LockYMove", LockYMove),
			new LuaMethod("UnlockYMove", UnlockYMove),
			new LuaMethod("SetAcceleration", SetAcceleration),
			new LuaMethod("GetAcceleration", GetAcceleration),
			new LuaMethod("SetClosingDir", SetClosingDir),
			new LuaMethod("GetCloseingDir", GetCloseingDir),
			new LuaMethod("SetClosingSpeed", SetClosingSpeed),
			new LuaMethod("ClearClosingInfo", ClearClosingInfo),
			new LuaMethod("PauseMove", PauseMove),
			new LuaMethod("ResumeMove", ResumeMove),
			new LuaMethod("StopMove", StopMove),
			new LuaMethod("SyncSpeedDirToForward", SyncSpeedDirToForward),
			new LuaMethod("New", _CreateMoveControl),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each field gets both a getter and a setter, so all eleven listed fields are readable and
		// writable from Lua as obj.name. A field left out of this list cannot be reached that way
		// from scripts.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("mSpeedValue", get_mSpeedValue, set_mSpeedValue),
			new LuaField("mSpeedDir", get_mSpeedDir, set_mSpeedDir),
			new LuaField("mLockY", get_mLockY, set_mLockY),
			new LuaField("mClosingDir", get_mClosingDir, set_mClosingDir),
			new LuaField("mClosingSpeed", get_mClosingSpeed, set_mClosingSpeed),
			new LuaField("mAcceleration", get_mAcceleration, set_mAcceleration),
			new LuaField("mSpeedMin", get_mSpeedMin, set_mSpeedMin),
			new LuaField("mSpeedMax", get_mSpeedMax, set_mSpeedMax),
			new LuaField("mPauseMove", get_mPauseMove, set_mPauseMove),
			new LuaField("charactor", get_charactor, set_charactor),
			new LuaField("mGlobalSpeed", get_mGlobalSpeed, set_mGlobalSpeed),
		};

		LuaScriptMgr.RegisterLib(L, "MoveControl", typeof(MoveControl), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	/// <summary>
	/// Cached type handed out by GetClassType, so each call pushes the same Type object without
	/// evaluating typeof again.
	/// </summary>
	static Type classType = typeof(MoveControl);

	/// <summary>
	/// MonoPInvokeCallback marks the method as callable from native code, which ahead-of-time
	/// compiled runtimes need for delegates handed to the Lua library; every callback below carries
	/// it. Construction from Lua is refused: MoveControl.New() raises a Lua error every time.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMoveControl(IntPtr L)
	{
		LuaDLL.luaL_error(L, "MoveControl class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Pushes a single value, the cached Type, and returns 1 so Lua sees exactly one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getter for mSpeedValue. Argument 1 is the value being indexed. If it does not resolve to a
	/// MoveControl, the getter raises a Lua error whose text separates a table from any other
	/// value: a plain Lua table gets "unknown member name mSpeedValue", and nil gets "attempt to
	/// index mSpeedValue on a nil value". Every getter below follows this pattern with its own
	/// field name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mSpeedValue(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveControl obj = (MoveControl)o;

		if (obj == null)
		{
			// lua_type inspects the raw Lua value at index 1, which is how the message tells a
			// table apart from nil or other types once GetLuaObject has given null.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mSpeedValue");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mSpeedValue on a nil value");
			}
		}

		// Returns 1 because exactly one value, the field's current value, is pushed.
		LuaScriptMgr.Push(L, obj.mSpeedValue);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mSpeedDir(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveControl obj = (MoveControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mSpeedDir");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mSpeedDir on a nil value");
			}
		}

		// mSpeedDir is a Vector3, so it goes through the Vector3 overload of Push rather than the
		// float one used for the speed fields.
		LuaScriptMgr.Push(L, obj.mSpeedDir);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mLockY(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveControl obj = (MoveControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mLockY");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mLockY on a nil value");
			}
		}

		// mLockY is pushed as a Lua boolean.
		LuaScriptMgr.Push(L, obj.mLockY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mClosingDir(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveControl obj = (MoveControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mClosingDir");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mClosingDir on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mClosingDir);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mClosingSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveControl obj = (MoveControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mClosingSpeed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mClosingSpeed on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mClosingSpeed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mAcceleration(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveControl obj = (MoveControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mAcceleration");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mAcceleration on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mAcceleration);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mSpeedMin(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveControl obj = (MoveControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mSpeedMin");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mSpeedMin on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mSpeedMin);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mSpeedMax(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveControl obj = (MoveControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mSpeedMax");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mSpeedMax on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mSpeedMax);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mPauseMove(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveControl obj = (MoveControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mPauseMove");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mPauseMove on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mPauseMove);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_charactor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveControl obj = (MoveControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name charactor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index charactor on a nil value");
			}
		}

		// The setter below stores a UnityEngine.CharacterController into this field, so this
		// getter hands that component reference to Lua.
		LuaScriptMgr.Push(L, obj.charactor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mGlobalSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveControl obj = (MoveControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mGlobalSpeed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mGlobalSpeed on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mGlobalSpeed);
		return 1;
	}

	/// <summary>
	/// Setter for mSpeedValue. It performs the same self check as the getters, then reads the new
	/// value from stack index 3; index 2 is left unread. The number is cast to float, so a Lua
	/// value such as 0.1 is stored at float precision. It returns 0 because a setter pushes
	/// nothing. Every setter below shares this shape.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mSpeedValue(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveControl obj = (MoveControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mSpeedValue");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mSpeedValue on a nil value");
			}
		}

		obj.mSpeedValue = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mSpeedDir(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveControl obj = (MoveControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mSpeedDir");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mSpeedDir on a nil value");
			}
		}

		// The new direction is read as a Vector3 from index 3 and assigned as is.
		obj.mSpeedDir = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mLockY(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveControl obj = (MoveControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mLockY");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mLockY on a nil value");
			}
		}

		// GetBoolean reads the lock flag from index 3 and writes the field directly, separate from
		// the LockYMove and UnlockYMove methods.
		obj.mLockY = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mClosingDir(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveControl obj = (MoveControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mClosingDir");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mClosingDir on a nil value");
			}
		}

		obj.mClosingDir = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mClosingSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveControl obj = (MoveControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mClosingSpeed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mClosingSpeed on a nil value");
			}
		}

		obj.mClosingSpeed = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mAcceleration(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveControl obj = (MoveControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mAcceleration");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mAcceleration on a nil value");
			}
		}

		obj.mAcceleration = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mSpeedMin(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveControl obj = (MoveControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mSpeedMin");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mSpeedMin on a nil value");
			}
		}

		obj.mSpeedMin = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mSpeedMax(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveControl obj = (MoveControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mSpeedMax");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mSpeedMax on a nil value");
			}
		}

		obj.mSpeedMax = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mPauseMove(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveControl obj = (MoveControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mPauseMove");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mPauseMove on a nil value");
			}
		}

		// Writing mPauseMove here sets the flag without calling PauseMove or ResumeMove, so
		// whatever else those methods do is not run on this path.
		obj.mPauseMove = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_charactor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveControl obj = (MoveControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name charactor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index charactor on a nil value");
			}
		}

		// Fetches the value at index 3 as a UnityEngine.CharacterController and casts it, so the
		// stored reference is typed as that component.
		obj.charactor = (UnityEngine.CharacterController)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.CharacterController));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mGlobalSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveControl obj = (MoveControl)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mGlobalSpeed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mGlobalSpeed on a nil value");
			}
		}

		// mGlobalSpeed can be written here directly or through the SetGlobalSpeed method; this
		// path only assigns the field.
		obj.mGlobalSpeed = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Method wrappers expect colon-call syntax, obj:SetSpeedValue(v). The count passed to
	/// CheckArgsCount therefore includes self at index 1, and real arguments start at index 2: here
	/// 1 self + 1 number = 2. GetUnityObjectSelf fetches the MoveControl at index 1 and is given
	/// the class name "MoveControl".
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSpeedValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MoveControl obj = (MoveControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MoveControl");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.SetSpeedValue(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSpeedValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MoveControl obj = (MoveControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MoveControl");
		float o = obj.GetSpeedValue();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSpeedDir(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MoveControl obj = (MoveControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MoveControl");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		obj.SetSpeedDir(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSpeedDir(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MoveControl obj = (MoveControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MoveControl");
		UnityEngine.Vector3 o = obj.GetSpeedDir();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSpeed(IntPtr L)
	{
		// Three slots: self, a speed number at index 2 and a direction Vector3 at index 3,
		// matching obj:SetSpeed(value, dir) in Lua. They are passed in that order to
		// MoveControl.SetSpeed.
		LuaScriptMgr.CheckArgsCount(L, 3);
		MoveControl obj = (MoveControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MoveControl");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
		obj.SetSpeed(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSpeed(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MoveControl obj = (MoveControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MoveControl");
		UnityEngine.Vector3 o = obj.GetSpeed();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetGlobalSpeed(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MoveControl obj = (MoveControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MoveControl");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.SetGlobalSpeed(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Move(IntPtr L)
	{
		// Move takes one number after self; it is cast to float and forwarded unchanged.
		LuaScriptMgr.CheckArgsCount(L, 2);
		MoveControl obj = (MoveControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MoveControl");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.Move(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsMoveing(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MoveControl obj = (MoveControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MoveControl");
		// The result of IsMoveing is pushed as a Lua boolean. The registered name keeps this exact
		// spelling, so scripts must call IsMoveing.
		bool o = obj.IsMoveing();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LockYMove(IntPtr L)
	{
		// LockYMove and UnlockYMove take only self and push nothing. mLockY can also be written
		// directly through the field setter.
		LuaScriptMgr.CheckArgsCount(L, 1);
		MoveControl obj = (MoveControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MoveControl");
		obj.LockYMove();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnlockYMove(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MoveControl obj = (MoveControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MoveControl");
		obj.UnlockYMove();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAcceleration(IntPtr L)
	{
		// Four slots: self plus three numbers at indices 2 to 4. Each is cast to float and passed
		// by position to SetAcceleration, so a Lua call with only two numbers fails the count
		// check.
		LuaScriptMgr.CheckArgsCount(L, 4);
		MoveControl obj = (MoveControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MoveControl");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		obj.SetAcceleration(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAcceleration(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MoveControl obj = (MoveControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MoveControl");
		float o = obj.GetAcceleration();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetClosingDir(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MoveControl obj = (MoveControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MoveControl");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		obj.SetClosingDir(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCloseingDir(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MoveControl obj = (MoveControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MoveControl");
		UnityEngine.Vector3 o = obj.GetCloseingDir();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetClosingSpeed(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MoveControl obj = (MoveControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MoveControl");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.SetClosingSpeed(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearClosingInfo(IntPtr L)
	{
		// ClearClosingInfo, PauseMove, ResumeMove, StopMove and SyncSpeedDirToForward take self
		// only and push nothing, so each returns 0.
		LuaScriptMgr.CheckArgsCount(L, 1);
		MoveControl obj = (MoveControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MoveControl");
		obj.ClearClosingInfo();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PauseMove(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MoveControl obj = (MoveControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MoveControl");
		obj.PauseMove();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResumeMove(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MoveControl obj = (MoveControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MoveControl");
		obj.ResumeMove();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopMove(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MoveControl obj = (MoveControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MoveControl");
		obj.StopMove();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SyncSpeedDirToForward(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MoveControl obj = (MoveControl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MoveControl");
		obj.SyncSpeedDirToForward();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		// Runs for == in Lua. Both operands are fetched and converted with as, so any operand that
		// is not a UnityEngine.Object becomes null.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// The comparison uses UnityEngine.Object's == operator, which also treats a destroyed
		// object as equal to null. Two operands that are both not Unity objects become null and
		// compare true.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
