// Stand-in for uLua's LuaScriptMgr, LuaMethod, LuaField and Debugger: the Lua manager the game starts,
// and the static helpers the *Wrap.cs bindings call on the value stack of LuaInterface.LuaState.
using System;
using LuaInterface;
using MoonSharp.Interpreter;

public struct LuaMethod
{
    public string name;
    public LuaCSFunction func;
    public LuaMethod(string str, LuaCSFunction f) { name = str; func = f; }
}

public struct LuaField
{
    public string name;
    public LuaCSFunction getter;
    public LuaCSFunction setter;
    public LuaField(string str, LuaCSFunction g, LuaCSFunction s) { name = str; getter = g; setter = s; }
}

public static class Debugger
{
    public static void LogError(object msg) { UnityEngine.Debug.LogError(msg); }
}

public class LuaScriptMgr
{
    readonly LuaState state = new LuaState();
    public IntPtr L { get { return state.L; } }

    /// <summary>Binds every wrap (LuaBinder.Bind).</summary>
    public void Start() { LuaBinder.Bind(L); }

    public object[] DoString(string code) { return state.ToObjects(state.Script.DoString(code)); }

    /// <summary>A global by dotted name ("A.b"); setting hands a C# value to Lua.</summary>
    public object this[string path]
    {
        get { return state.ToObject(Lookup(path)); }
        set
        {
            int dot = path.LastIndexOf('.');
            Table t = dot < 0 ? state.Script.Globals : state.PathTable(path.Substring(0, dot), true);
            t.Set(path.Substring(dot + 1), state.ToDyn(value));
        }
    }

    DynValue Lookup(string path)
    {
        int dot = path.LastIndexOf('.');
        Table t = dot < 0 ? state.Script.Globals : state.PathTable(path.Substring(0, dot), false);
        return t == null ? DynValue.Nil : t.Get(path.Substring(dot + 1));
    }

    public LuaFunction GetLuaFunction(string name)
    {
        DynValue v = Lookup(name);
        return v.Type == DataType.Function || v.Type == DataType.ClrFunction ? new LuaFunction(state, v) : null;
    }

    public object[] CallLuaFunction(string name, params object[] args)
    {
        LuaFunction func = GetLuaFunction(name);
        return func == null ? null : func.Call(args);
    }

    // The helpers the wraps call: slots are 1-based in the current C function's frame.
    public static void RegisterLib(IntPtr L, string libName, Type t, LuaMethod[] regs, LuaField[] fields, Type baseType)
    {
        LuaState.Of(L).Register(libName, t, regs, fields, baseType);
    }

    static DynValue Slot(IntPtr L, int p) { return LuaState.Of(L).Slot(p); }

    public static void CheckArgsCount(IntPtr L, int count)
    {
        int n = LuaDLL.lua_gettop(L);
        if (n != count) LuaDLL.luaL_error(L, string.Format("no overload for method takes '{0}' arguments", n));
    }

    public static bool CheckTypes(IntPtr L, int begin, params Type[] types)
    {
        for (int i = 0; i < types.Length; i++)
        {
            DynValue v = Slot(L, begin + i);
            Type t = types[i];
            bool ok;
            // bool is a primitive type, so a Lua boolean fails this check; uLua's check accepts
            // booleans for bool. A Lua string checked against string falls to the next line and
            // fails unless it is nil.
            if (t.IsPrimitive || t.IsEnum) ok = v.Type == DataType.Number || (v.Type == DataType.UserData && t.IsInstanceOfType(v.UserData.Object));
            else ok = v.IsNil() || (v.Type == DataType.UserData && t.IsInstanceOfType(v.UserData.Object));
            if (!ok) return false;
        }
        return true;
    }

    public static object GetLuaObject(IntPtr L, int p)
    {
        DynValue v = Slot(L, p);
        return v.Type == DataType.UserData ? v.UserData.Object : null;
    }

    public static object GetNetObject(IntPtr L, int p, Type t)
    {
        DynValue v = Slot(L, p);
        if (v.IsNil()) return null;
        if (t.IsEnum && v.Type == DataType.Number) return Enum.ToObject(t, (long)v.Number);
        object o = GetLuaObject(L, p);
        if (o == null || !t.IsInstanceOfType(o)) LuaDLL.luaL_error(L, string.Format("expected {0} at argument {1}", t.Name, p));
        return o;
    }

    public static object GetUnityObject(IntPtr L, int p, Type t)
    {
        object o = GetNetObject(L, p, t);
        return o is UnityEngine.Object u && u == null ? null : o;
    }

    public static object GetUnityObjectSelf(IntPtr L, int p, string name)
    {
        object o = GetLuaObject(L, p);
        if (o == null) LuaDLL.luaL_error(L, string.Format("attempt to call a method of {0} on a nil value", name));
        if (o is UnityEngine.Object u && u == null) LuaDLL.luaL_error(L, string.Format("{0} object is destroyed", name));
        return o;
    }

    public static double GetNumber(IntPtr L, int p)
    {
        double? d = Slot(L, p).CastToNumber();
        if (d == null) LuaDLL.luaL_error(L, string.Format("expected number at argument {0}", p));
        return d.Value;
    }

    public static bool GetBoolean(IntPtr L, int p)
    {
        DynValue v = Slot(L, p);
        if (v.Type != DataType.Boolean) LuaDLL.luaL_error(L, string.Format("expected boolean at argument {0}", p));
        return v.Boolean;
    }

    public static string GetLuaString(IntPtr L, int p)
    {
        DynValue v = Slot(L, p);
        if (v.IsNil()) return null;
        if (v.Type == DataType.UserData) return v.UserData.Object.ToString();
        string s = v.CastToString();
        if (s == null) LuaDLL.luaL_error(L, string.Format("expected string at argument {0}", p));
        return s;
    }

    static object Typed(IntPtr L, int p, Type t, DataType type)
    {
        DynValue v = Slot(L, p);
        if (v.Type != type) LuaDLL.luaL_error(L, string.Format("expected {0} at argument {1}", t.Name, p));
        return LuaState.Of(L).ToObject(v, t);
    }

    public static UnityEngine.Vector3 GetVector3(IntPtr L, int p) { return (UnityEngine.Vector3)Typed(L, p, typeof(UnityEngine.Vector3), DataType.Table); }
    public static UnityEngine.Vector2 GetVector2(IntPtr L, int p) { return (UnityEngine.Vector2)Typed(L, p, typeof(UnityEngine.Vector2), DataType.Table); }

    public static T[] GetArrayObject<T>(IntPtr L, int p)
    {
        DynValue v = Slot(L, p);
        if (v.IsNil()) return null;
        if (v.Type != DataType.Table) LuaDLL.luaL_error(L, string.Format("expected array at argument {0}", p));
        LuaState s = LuaState.Of(L);
        var r = new T[v.Table.Length];
        for (int i = 0; i < r.Length; i++) r[i] = (T)s.ToObject(v.Table.Get(i + 1), typeof(T));
        return r;
    }

    public static T[] GetArrayNumber<T>(IntPtr L, int p)
    {
        DynValue v = Slot(L, p);
        if (v.IsNil()) return null;
        if (v.Type != DataType.Table) LuaDLL.luaL_error(L, string.Format("expected array at argument {0}", p));
        var r = new T[v.Table.Length];
        for (int i = 0; i < r.Length; i++) r[i] = (T)Convert.ChangeType(v.Table.Get(i + 1).CastToNumber() ?? 0, typeof(T));
        return r;
    }
    public static LuaFunction GetLuaFunction(IntPtr L, int p)
    {
        DynValue v = Slot(L, p);
        if (v.IsNil()) return null;
        if (v.Type != DataType.Function && v.Type != DataType.ClrFunction) LuaDLL.luaL_error(L, string.Format("expected function at argument {0}", p));
        return ToLuaFunction(L, p);
    }

    public static LuaFunction ToLuaFunction(IntPtr L, int p) { return new LuaFunction(LuaState.Of(L), Slot(L, p)); }

    public static LuaTable GetLuaTable(IntPtr L, int p)
    {
        DynValue v = Slot(L, p);
        if (v.IsNil()) return null;
        if (v.Type != DataType.Table) LuaDLL.luaL_error(L, string.Format("expected table at argument {0}", p));
        return (LuaTable)LuaState.Of(L).ToObject(v);
    }

    /// <summary>Pushes a value: numbers, bools and strings as Lua values, vectors and arrays as tables,
    /// other objects as userdata; a destroyed Unity object as nil.</summary>
    public static void Push(IntPtr L, object o)
    {
        LuaState s = LuaState.Of(L);
        s.Stack.Add(s.ToDyn(o));
    }

    public static void PushArray(IntPtr L, Array a) { Push(L, a); }
    public static void PushValue(IntPtr L, object o) { Push(L, o); }
    public static void PushObject(IntPtr L, object o) { Push(L, o); }
}
