/*
 * Exposes a LaserRaycast MonoBehaviour to Lua through the LuaInterface bridge. Register builds a
 * table of callable methods and a table of property accessors, then hands both to
 * LuaScriptMgr.RegisterLib under the name LaserRaycast, with MonoBehaviour as the base type. Each
 * callback receives the Lua state L and reads its arguments from the Lua stack, with the target
 * object in slot 1. It then calls into the component and returns how many values it pushed back.
 * All property accessors follow one pattern: fetch the object, raise a Lua error when none is
 * found, then read or write the field.
 */
using System;
using UnityEngine;
using LuaInterface;

public class LaserRaycastWrap
{
    /// <summary>
    /// Cached type object that GetClassType pushes, so each call hands Lua the same Type instead of
    /// evaluating typeof again.
    /// </summary>
    private static Type classType = typeof(LaserRaycast);

    public static void Register(IntPtr L)
    {
        // These names are the keys Lua scripts use. "New" maps to a stub that only raises an
        // error, and "__eq" is the metamethod Lua consults for == between two wrapped values.
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("StartRaycast", StartRaycast),
            new LuaMethod("GetHitInfo", GetHitInfo),
            new LuaMethod("GetAllHitInfo", GetAllHitInfo),
            new LuaMethod("GetAllHitWallInfo", GetAllHitWallInfo),
            new LuaMethod("New", _CreateLaserRaycast),
            new LuaMethod("GetClassType", GetClassType),
            new LuaMethod("__eq", Lua_Eq),
        };

        // Each entry pairs a getter with a setter. rayWidthInterval passes null as its getter, so
        // Lua can assign it but has no registered way to read it.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("maxLength", get_maxLength, set_maxLength),
            new LuaField("rayWidth", get_rayWidth, set_rayWidth),
            new LuaField("rayWidthInterval", null, set_rayWidthInterval),
        };

        LuaScriptMgr.RegisterLib(L, "LaserRaycast", typeof(LaserRaycast), regs, fields, typeof(MonoBehaviour));
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateLaserRaycast(IntPtr L)
    {
        // Lua code cannot construct a LaserRaycast, so any call to New ends in this error.
        LuaDLL.luaL_error(L, "LaserRaycast class does not have a constructor function");
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        // The return value tells Lua how many results were left on the stack: one here, and zero
        // in the setters.
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_maxLength(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        LaserRaycast obj = (LaserRaycast)o;

        // A null object means slot 1 did not hold a LaserRaycast. A table there is reported as an
        // unknown member, and any other value, such as nil, as indexing a nil value.
        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name maxLength");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index maxLength on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.maxLength);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_rayWidth(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        LaserRaycast obj = (LaserRaycast)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name rayWidth");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index rayWidth on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.rayWidth);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_maxLength(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        LaserRaycast obj = (LaserRaycast)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name maxLength");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index maxLength on a nil value");
            }
        }

        // The new value is read from stack slot 3 as a Lua number and narrowed from double to
        // float, so 0.1 is stored as the nearest float.
        obj.maxLength = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_rayWidth(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        LaserRaycast obj = (LaserRaycast)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name rayWidth");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index rayWidth on a nil value");
            }
        }

        obj.rayWidth = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_rayWidthInterval(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        LaserRaycast obj = (LaserRaycast)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name rayWidthInterval");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index rayWidthInterval on a nil value");
            }
        }

        // Same pattern as the other setters. Because no getter is registered, this is the only way
        // Lua touches this field.
        obj.rayWidthInterval = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int StartRaycast(IntPtr L)
    {
        // Exactly one argument is accepted, the component itself. StartRaycast takes no other
        // parameters from Lua.
        LuaScriptMgr.CheckArgsCount(L, 1);
        LaserRaycast obj = (LaserRaycast)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LaserRaycast");
        obj.StartRaycast();
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetHitInfo(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        LaserRaycast obj = (LaserRaycast)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LaserRaycast");
        RaycastHit o = obj.GetHitInfo();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetAllHitInfo(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        LaserRaycast obj = (LaserRaycast)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LaserRaycast");
        RaycastHit[] o = obj.GetAllHitInfo();
        // PushArray sends the whole array of hits as a single Lua value, so the method still
        // reports one result.
        LuaScriptMgr.PushArray(L, o);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetAllHitWallInfo(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        LaserRaycast obj = (LaserRaycast)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LaserRaycast");
        // GetAllHitWallInfo returns a single RaycastHit rather than an array, so it is pushed with
        // Push, not PushArray.
        RaycastHit o = obj.GetAllHitWallInfo();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Lua_Eq(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        // Both values go through "as UnityEngine.Object", so anything that is not a Unity object
        // becomes null. Unity's overloaded == then compares the results, and under that operator a
        // destroyed object equals null.
        bool o = obj1 == obj2;
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
