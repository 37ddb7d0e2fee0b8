/// <summary>
/// Exposes the ScrollRectContentPostionCtl component to Lua through the LuaScriptMgr binding layer.
/// Register builds one table of method callbacks and one table of field getter/setter pairs, and
/// hands both to RegisterLib with UnityEngine.MonoBehaviour as the base type. Every callback reads
/// its inputs from the Lua stack of L, casts them to C# types, touches the component, and returns
/// how many values it pushed back. Field accessors find the target object at stack slot 1, and
/// setters find the new value at slot 3. Method wrappers find self at slot 1 and a single number at
/// slot 2. Lua cannot construct instances, because New only raises an error.
/// </summary>
public class ScrollRectContentPostionCtlWrap
{
	/// <summary>
	/// Must run against a live Lua state before any script uses the name
	/// ScrollRectContentPostionCtl. The string in each entry is the name Lua code sees, so renaming
	/// a string changes the Lua API even when the C# member is unchanged.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Each entry pairs a Lua-visible name with a static callback. "__eq" is the Lua metamethod
		// behind ==, so Lua comparisons of two instances go through Lua_Eq. "New" maps to a
		// callback that always errors.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("init", new LuaInterface.LuaCSFunction(ScrollRectContentPostionCtlWrap.init)),
			new LuaMethod("SetPositionByIndex", new LuaInterface.LuaCSFunction(ScrollRectContentPostionCtlWrap.SetPositionByIndex)),
			new LuaMethod("SetverticalNormalizedPositionByIndex", new LuaInterface.LuaCSFunction(ScrollRectContentPostionCtlWrap.SetverticalNormalizedPositionByIndex)),
			new LuaMethod("MoveContent", new LuaInterface.LuaCSFunction(ScrollRectContentPostionCtlWrap.MoveContent)),
			new LuaMethod("New", new LuaInterface.LuaCSFunction(ScrollRectContentPostionCtlWrap._CreateScrollRectContentPostionCtl)),
			new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(ScrollRectContentPostionCtlWrap.GetClassType)),
			new LuaMethod("__eq", new LuaInterface.LuaCSFunction(ScrollRectContentPostionCtlWrap.Lua_Eq))
		};
		// Each field gets a getter that Lua reads go through and a setter that Lua writes go
		// through. Both halves must be listed for Lua to be able to both read and assign the
		// member.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("mGridMaxPosY", new LuaInterface.LuaCSFunction(ScrollRectContentPostionCtlWrap.get_mGridMaxPosY), new LuaInterface.LuaCSFunction(ScrollRectContentPostionCtlWrap.set_mGridMaxPosY)),
			new LuaField("mGlg", new LuaInterface.LuaCSFunction(ScrollRectContentPostionCtlWrap.get_mGlg), new LuaInterface.LuaCSFunction(ScrollRectContentPostionCtlWrap.set_mGlg)),
			new LuaField("mGrid", new LuaInterface.LuaCSFunction(ScrollRectContentPostionCtlWrap.get_mGrid), new LuaInterface.LuaCSFunction(ScrollRectContentPostionCtlWrap.set_mGrid)),
			new LuaField("mScrollRect", new LuaInterface.LuaCSFunction(ScrollRectContentPostionCtlWrap.get_mScrollRect), new LuaInterface.LuaCSFunction(ScrollRectContentPostionCtlWrap.set_mScrollRect)),
			new LuaField("mCellDy", new LuaInterface.LuaCSFunction(ScrollRectContentPostionCtlWrap.get_mCellDy), new LuaInterface.LuaCSFunction(ScrollRectContentPostionCtlWrap.set_mCellDy)),
			new LuaField("mC_sY", new LuaInterface.LuaCSFunction(ScrollRectContentPostionCtlWrap.get_mC_sY), new LuaInterface.LuaCSFunction(ScrollRectContentPostionCtlWrap.set_mC_sY)),
			new LuaField("mDverticalNormalizedPosition", new LuaInterface.LuaCSFunction(ScrollRectContentPostionCtlWrap.get_mDverticalNormalizedPosition), new LuaInterface.LuaCSFunction(ScrollRectContentPostionCtlWrap.set_mDverticalNormalizedPosition)),
			new LuaField("isY", new LuaInterface.LuaCSFunction(ScrollRectContentPostionCtlWrap.get_isY), new LuaInterface.LuaCSFunction(ScrollRectContentPostionCtlWrap.set_isY)),
			new LuaField("m_faPosiY", new LuaInterface.LuaCSFunction(ScrollRectContentPostionCtlWrap.get_m_faPosiY), new LuaInterface.LuaCSFunction(ScrollRectContentPostionCtlWrap.set_m_faPosiY))
		};
		// Besides the name, RegisterLib receives the C# type and the MonoBehaviour base type.
		// These let the binding layer relate Lua userdata to this class and its parent.
		LuaScriptMgr.RegisterLib(L, "ScrollRectContentPostionCtl", typeof(ScrollRectContentPostionCtl), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateScrollRectContentPostionCtl(System.IntPtr L)
	{
		// In the Lua C API, luaL_error raises an error and does not return normally, so the return
		// below only satisfies the LuaCSFunction signature.
		LuaInterface.LuaDLL.luaL_error(L, "ScrollRectContentPostionCtl class does not have a constructor function");
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		// Pushes the Type cached in classType and reports one result to Lua.
		LuaScriptMgr.Push(L, ScrollRectContentPostionCtlWrap.classType);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_mGridMaxPosY(System.IntPtr L)
	{
		// Getter pattern shared by every field. The object at slot 1 is fetched and cast. When it
		// is null, the raw Lua type picks the message. A table there means the name was looked up
		// on a plain table, and anything else is treated as indexing nil.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollRectContentPostionCtl obj = (ScrollRectContentPostionCtl)o;
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			// A table at slot 1 yields "unknown member name"; every other type yields the
			// nil-index message.
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mGridMaxPosY");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mGridMaxPosY on a nil value");
			}
		}
		// Only reached with a non-null obj, because the error branches above raise a Lua error
		// instead of returning.
		LuaScriptMgr.Push(L, obj.mGridMaxPosY);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_mGlg(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollRectContentPostionCtl obj = (ScrollRectContentPostionCtl)o;
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mGlg");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mGlg on a nil value");
			}
		}
		// Pushes the GridLayoutGroup reference that set_mGlg stores. A null field is pushed as is,
		// without an error.
		LuaScriptMgr.Push(L, obj.mGlg);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_mGrid(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollRectContentPostionCtl obj = (ScrollRectContentPostionCtl)o;
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mGrid");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mGrid on a nil value");
			}
		}
		// Pushes the RectTransform held in mGrid, the type set_mGrid casts to.
		LuaScriptMgr.Push(L, obj.mGrid);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_mScrollRect(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollRectContentPostionCtl obj = (ScrollRectContentPostionCtl)o;
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mScrollRect");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mScrollRect on a nil value");
			}
		}
		// Pushes the ScrollRect held in mScrollRect, the type set_mScrollRect casts to.
		LuaScriptMgr.Push(L, obj.mScrollRect);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_mCellDy(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollRectContentPostionCtl obj = (ScrollRectContentPostionCtl)o;
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mCellDy");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mCellDy on a nil value");
			}
		}
		// Pushes the float mCellDy. Lua receives it as a Lua number.
		LuaScriptMgr.Push(L, obj.mCellDy);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_mC_sY(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollRectContentPostionCtl obj = (ScrollRectContentPostionCtl)o;
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mC_sY");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mC_sY on a nil value");
			}
		}
		// Pushes the float mC_sY, which set_mC_sY narrows from a Lua number.
		LuaScriptMgr.Push(L, obj.mC_sY);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_mDverticalNormalizedPosition(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollRectContentPostionCtl obj = (ScrollRectContentPostionCtl)o;
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDverticalNormalizedPosition");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDverticalNormalizedPosition on a nil value");
			}
		}
		// Pushes the float mDverticalNormalizedPosition.
		LuaScriptMgr.Push(L, obj.mDverticalNormalizedPosition);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_isY(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollRectContentPostionCtl obj = (ScrollRectContentPostionCtl)o;
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name isY");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index isY on a nil value");
			}
		}
		// Pushes isY as a Lua boolean.
		LuaScriptMgr.Push(L, obj.isY);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_m_faPosiY(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollRectContentPostionCtl obj = (ScrollRectContentPostionCtl)o;
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name m_faPosiY");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index m_faPosiY on a nil value");
			}
		}
		// Uses PushArray instead of Push because m_faPosiY is an array. The setter reads it back
		// with GetArrayNumber<float>, so both directions treat it as a float array.
		LuaScriptMgr.PushArray(L, obj.m_faPosiY);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_mGridMaxPosY(System.IntPtr L)
	{
		// Setter pattern shared by every field. Lua's __newindex passes (object, key, value), so
		// slot 1 is self, slot 2 is the field name and slot 3 is the new value. The null check
		// mirrors the getters, so writing through nil or a plain table raises the same messages.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollRectContentPostionCtl obj = (ScrollRectContentPostionCtl)o;
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mGridMaxPosY");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mGridMaxPosY on a nil value");
			}
		}
		// Lua numbers arrive as double and are narrowed to float. For example, 0.1 is stored as
		// the nearest float, about 0.100000001.
		obj.mGridMaxPosY = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_mGlg(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollRectContentPostionCtl obj = (ScrollRectContentPostionCtl)o;
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mGlg");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mGlg on a nil value");
			}
		}
		// GetUnityObject is given the expected type GridLayoutGroup, and its result is cast to
		// that type before assignment.
		obj.mGlg = (UnityEngine.UI.GridLayoutGroup)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.UI.GridLayoutGroup));
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_mGrid(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollRectContentPostionCtl obj = (ScrollRectContentPostionCtl)o;
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mGrid");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mGrid on a nil value");
			}
		}
		// Same conversion as set_mGlg, but with RectTransform as the expected type.
		obj.mGrid = (UnityEngine.RectTransform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.RectTransform));
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_mScrollRect(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollRectContentPostionCtl obj = (ScrollRectContentPostionCtl)o;
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mScrollRect");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mScrollRect on a nil value");
			}
		}
		// Same conversion, with ScrollRect as the expected type.
		obj.mScrollRect = (UnityEngine.UI.ScrollRect)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.UI.ScrollRect));
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_mCellDy(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollRectContentPostionCtl obj = (ScrollRectContentPostionCtl)o;
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mCellDy");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mCellDy on a nil value");
			}
		}
		// Narrows the Lua number at slot 3 to float before storing it in mCellDy.
		obj.mCellDy = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_mC_sY(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollRectContentPostionCtl obj = (ScrollRectContentPostionCtl)o;
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mC_sY");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mC_sY on a nil value");
			}
		}
		// Narrows the Lua number at slot 3 to float before storing it in mC_sY.
		obj.mC_sY = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_mDverticalNormalizedPosition(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollRectContentPostionCtl obj = (ScrollRectContentPostionCtl)o;
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDverticalNormalizedPosition");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDverticalNormalizedPosition on a nil value");
			}
		}
		// Narrows the Lua number at slot 3 to float before storing it in
		// mDverticalNormalizedPosition.
		obj.mDverticalNormalizedPosition = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_isY(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollRectContentPostionCtl obj = (ScrollRectContentPostionCtl)o;
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name isY");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index isY on a nil value");
			}
		}
		// GetBoolean converts the value at slot 3 into the C# bool isY.
		obj.isY = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_m_faPosiY(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollRectContentPostionCtl obj = (ScrollRectContentPostionCtl)o;
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name m_faPosiY");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index m_faPosiY on a nil value");
			}
		}
		// Replaces the whole array from the Lua value at slot 3 rather than editing elements in
		// place.
		obj.m_faPosiY = LuaScriptMgr.GetArrayNumber<float>(L, 3);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int init(System.IntPtr L)
	{
		// Exactly one argument is expected: self, which a colon call such as obj:init() supplies
		// automatically.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetUnityObjectSelf fetches slot 1 as the component, and is also given the class name.
		ScrollRectContentPostionCtl obj = (ScrollRectContentPostionCtl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ScrollRectContentPostionCtl");
		// Runs the component's own init with no further input.
		obj.init();
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetPositionByIndex(System.IntPtr L)
	{
		// Two arguments are expected: self plus one number, as in obj:SetPositionByIndex(i).
		LuaScriptMgr.CheckArgsCount(L, 2);
		ScrollRectContentPostionCtl obj = (ScrollRectContentPostionCtl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ScrollRectContentPostionCtl");
		// The index comes in as a Lua number and is narrowed to float, matching the parameter type
		// of the C# method.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.SetPositionByIndex(arg0);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetverticalNormalizedPositionByIndex(System.IntPtr L)
	{
		// Same shape as SetPositionByIndex: self plus one number.
		LuaScriptMgr.CheckArgsCount(L, 2);
		ScrollRectContentPostionCtl obj = (ScrollRectContentPostionCtl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ScrollRectContentPostionCtl");
		// Narrowed to float before the call, like the other method wrappers.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.SetverticalNormalizedPositionByIndex(arg0);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int MoveContent(System.IntPtr L)
	{
		// Self plus one number, passed through to MoveContent as a float.
		LuaScriptMgr.CheckArgsCount(L, 2);
		ScrollRectContentPostionCtl obj = (ScrollRectContentPostionCtl)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ScrollRectContentPostionCtl");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.MoveContent(arg0);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_Eq(System.IntPtr L)
	{
		// Both operands of a Lua == are required.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The "as" cast turns any value that is not a UnityEngine.Object into null rather than
		// throwing.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Uses Unity's overloaded == for UnityEngine.Object, under which a destroyed object
		// compares equal to null. As a result, two non-Unity operands both become null and compare
		// true.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	/// <summary>
	/// Cached once per class load and returned by GetClassType, so the type is not looked up again
	/// on each call.
	/// </summary>
	private static System.Type classType = typeof(ScrollRectContentPostionCtl);
}
