// Stand-in for uLua's LuaInterface (LuaDLL, LuaTypes, LuaCSFunction, LuaFunction, LuaTable) over the
// pure-C# interpreter MoonSharp. The IntPtr L is a handle to one interpreter and the value stack kept
// here: a registered C function sees its arguments as slots 1..n and returns the top n slots.
using System;
using System.Collections;
using System.Collections.Generic;
using MoonSharp.Interpreter;
using MoonSharp.Interpreter.Interop;

namespace LuaInterface
{
    public delegate int LuaCSFunction(IntPtr L);

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        /// <summary>
        /// The type argument is dropped and the attribute has no effect here; under Unity's IL2CPP
        /// it marks a static method that native code calls back.
        /// </summary>
        public MonoPInvokeCallbackAttribute(Type type) { }
    }

    public enum LuaTypes
    {
        LUA_TNONE = -1, LUA_TNIL = 0, LUA_TBOOLEAN = 1, LUA_TLIGHTUSERDATA = 2, LUA_TNUMBER = 3,
        LUA_TSTRING = 4, LUA_TTABLE = 5, LUA_TFUNCTION = 6, LUA_TUSERDATA = 7, LUA_TTHREAD = 8
    }

    public static class LuaDLL
    {
        /// <summary>
        /// The error is thrown as a MoonSharp ScriptRuntimeException, whereas uLua's luaL_error
        /// raises a native Lua error through the Lua C API.
        /// </summary>
        public static void luaL_error(IntPtr L, string message) { throw new ScriptRuntimeException(message); }
        public static int lua_gettop(IntPtr L) { LuaState s = LuaState.Of(L); return s.Stack.Count - s.Base; }
        public static double lua_tonumber(IntPtr L, int idx)
        {
            DynValue v = LuaState.Of(L).Slot(idx);
            double? d = v.CastToNumber();
            return d ?? 0;
        }

        public static LuaTypes lua_type(IntPtr L, int idx)
        {
            LuaState s = LuaState.Of(L);
            int i = s.Base + idx - 1;
            if (i < s.Base || i >= s.Stack.Count) return LuaTypes.LUA_TNONE;
            switch (s.Stack[i].Type)
            {
                case DataType.Boolean: return LuaTypes.LUA_TBOOLEAN;
                case DataType.Number: return LuaTypes.LUA_TNUMBER;
                case DataType.String: return LuaTypes.LUA_TSTRING;
                case DataType.Table: return LuaTypes.LUA_TTABLE;
                case DataType.Function: case DataType.ClrFunction: return LuaTypes.LUA_TFUNCTION;
                case DataType.UserData: return LuaTypes.LUA_TUSERDATA;
                case DataType.Thread: return LuaTypes.LUA_TTHREAD;
                default: return LuaTypes.LUA_TNIL;
            }
        }
    }

    /// <summary>A Lua function held by C#.</summary>
    public class LuaFunction
    {
        readonly LuaState state;
        internal readonly DynValue fn;
        internal LuaFunction(LuaState state, DynValue fn) { this.state = state; this.fn = fn; }

        /// <summary>Calls the function; its results come back as C# values (numbers as double).</summary>
        public object[] Call(params object[] args)
        {
            args = args ?? new object[] { null };
            var a = new DynValue[args.Length];
            for (int i = 0; i < args.Length; i++) a[i] = state.ToDyn(args[i]);
            return state.ToObjects(state.Script.Call(fn, a));
        }

        /// <summary>Marks the stack top; the arguments are then pushed with LuaScriptMgr.Push.</summary>
        public int BeginPCall() { return state.Stack.Count; }

        /// <summary>Calls with the args values pushed above top and pushes the results.</summary>
        public void PCall(int top, int args)
        {
            DynValue[] a = state.Stack.GetRange(top, args).ToArray();
            state.Stack.RemoveRange(top, args);
            DynValue r = state.Script.Call(fn, a);
            if (r.Type == DataType.Tuple) state.Stack.AddRange(r.Tuple);
            else if (r.Type != DataType.Void) state.Stack.Add(r);
        }

        public void EndPCall(int top) { state.Stack.RemoveRange(top, state.Stack.Count - top); }
    }

    /// <summary>A Lua table held by C#; enumerates its pairs as DictionaryEntry.</summary>
    public class LuaTable : IEnumerable
    {
        readonly LuaState state;
        internal readonly Table table;
        internal LuaTable(LuaState state, Table table) { this.state = state; this.table = table; }

        public object this[string key]
        {
            get { return state.ToObject(table.Get(key)); }
        }

        public IEnumerator GetEnumerator()
        {
            foreach (TablePair p in table.Pairs)
                yield return new DictionaryEntry(state.ToObject(p.Key), state.ToObject(p.Value));
        }
    }

    /// <summary>One interpreter, its value stack and the types registered by the wraps.</summary>
    internal sealed class LuaState : IUserDataDescriptor
    {
        internal sealed class ClassInfo
        {
            public Type BaseType;
            public readonly Dictionary<string, DynValue> Methods = new Dictionary<string, DynValue>();
            public readonly Dictionary<string, LuaField> Fields = new Dictionary<string, LuaField>();
        }

        static readonly Dictionary<IntPtr, LuaState> states = new Dictionary<IntPtr, LuaState>();
        static int lastId;

        public readonly IntPtr L;
        public readonly Script Script;
        public readonly List<DynValue> Stack = new List<DynValue>();
        public int Base;
        readonly Dictionary<Type, ClassInfo> classes = new Dictionary<Type, ClassInfo>();

        static LuaState()
        {
            // MoonSharp takes the engine stand-in for Unity and prints that Unity's Resources are missing.
            System.IO.TextWriter output = Console.Out;
            Console.SetOut(System.IO.TextWriter.Null);
            try { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Script).TypeHandle); }
            finally { Console.SetOut(output); }
        }

        public LuaState()
        {
            Script = new Script();
            Script.Options.DebugPrint = s => UnityEngine.Debug.Log(s);
            L = new IntPtr(++lastId);
            states[L] = this;
        }

        public static LuaState Of(IntPtr L) { return states[L]; }

        public DynValue Slot(int idx)
        {
            int i = Base + idx - 1;
            return i >= Base && i < Stack.Count ? Stack[i] : DynValue.Nil;
        }

        /// <summary>Runs a C function with args as slots 1..n and returns the top n slots it leaves.</summary>
        public DynValue Invoke(LuaCSFunction f, IList<DynValue> args)
        {
            int oldBase = Base;
            Base = Stack.Count;
            for (int i = 0; i < args.Count; i++) Stack.Add(args[i]);
            try
            {
                int n = f(L);
                if (n == 0) return DynValue.Void;
                if (n == 1) return Stack[Stack.Count - 1];
                return DynValue.NewTuple(Stack.GetRange(Stack.Count - n, n).ToArray());
            }
            catch (Exception e) when (!(e is InterpreterException))
            {
                throw new ScriptRuntimeException(e);
            }
            finally
            {
                Stack.RemoveRange(Base, Stack.Count - Base);
                Base = oldBase;
            }
        }

        public DynValue Callback(LuaCSFunction f, string name)
        {
            return DynValue.NewCallback((ctx, args) =>
            {
                var a = new DynValue[args.Count];
                for (int i = 0; i < a.Length; i++) a[i] = args[i];
                return Invoke(f, a);
            }, name);
        }

        /// <summary>The class table at a dotted global name, created with the tables on its path.</summary>
        public Table PathTable(string path, bool create)
        {
            Table t = Script.Globals;
            foreach (string part in path.Split('.'))
            {
                DynValue v = t.Get(part);
                if (v.Type != DataType.Table)
                {
                    if (!create) return null;
                    v = DynValue.NewTable(Script);
                    t.Set(part, v);
                }
                t = v.Table;
            }
            return t;
        }

        public void Register(string name, Type type, LuaMethod[] regs, LuaField[] fields, Type baseType)
        {
            var info = new ClassInfo { BaseType = baseType };
            classes[type] = info;
            Table table = PathTable(name, true);
            foreach (LuaMethod m in regs)
            {
                DynValue f = Callback(m.func, m.name);
                info.Methods[m.name] = f;
                table.Set(m.name, f);
            }
            foreach (LuaField f in fields) info.Fields[f.name] = f;
            var meta = new Table(Script);
            meta.Set("__index", DynValue.NewCallback((ctx, args) =>
            {
                object found = Find(info, args[1].CastToString());
                if (found is DynValue m) return m;
                if (found is LuaField f && f.getter != null) return Invoke(f.getter, new[] { args[0], args[1] });
                return DynValue.Nil;
            }));
            meta.Set("__newindex", DynValue.NewCallback((ctx, args) =>
            {
                if (Find(info, args[1].CastToString()) is LuaField f && f.setter != null)
                    return Invoke(f.setter, new[] { args[0], args[1], args[2] });
                args[0].Table.Set(args[1], args[2]);
                return DynValue.Void;
            }));
            table.MetaTable = meta;
        }

        ClassInfo Registered(Type t)
        {
            for (; t != null; t = t.BaseType)
                if (classes.TryGetValue(t, out ClassInfo info)) return info;
            return null;
        }

        /// <summary>The method (DynValue) or field (LuaField) of that name, searched up the registered bases.</summary>
        object Find(ClassInfo info, string key)
        {
            if (key == null) return null;
            for (; info != null; info = Registered(info.BaseType))
            {
                if (info.Methods.TryGetValue(key, out DynValue m)) return m;
                if (info.Fields.TryGetValue(key, out LuaField f)) return f;
            }
            return null;
        }

        public DynValue ToDyn(object o)
        {
            if (o == null || (o is UnityEngine.Object u && u == null)) return DynValue.Nil;
            switch (o)
            {
                case DynValue d: return d;
                case bool b: return DynValue.NewBoolean(b);
                case string s: return DynValue.NewString(s);
                case LuaFunction f: return f.fn;
                case LuaTable t: return DynValue.NewTable(t.table);
                case UnityEngine.Vector3 v: return Vec(v.x, v.y, v.z);
                case UnityEngine.Vector2 v: return Vec(v.x, v.y, null);
                case Array a:
                    var arr = new Table(Script);
                    for (int i = 0; i < a.Length; i++) arr.Set(i + 1, ToDyn(a.GetValue(i)));
                    return DynValue.NewTable(arr);
            }
            if (o.GetType().IsPrimitive && !(o is char) && !(o is IntPtr))
                return DynValue.NewNumber(Convert.ToDouble(o));
            return UserData.Create(o, this);
        }

        DynValue Vec(float x, float y, float? z)
        {
            var t = new Table(Script);
            t.Set("x", DynValue.NewNumber(x));
            t.Set("y", DynValue.NewNumber(y));
            if (z.HasValue) t.Set("z", DynValue.NewNumber(z.Value));
            return DynValue.NewTable(t);
        }

        public object ToObject(DynValue v)
        {
            switch (v.Type)
            {
                case DataType.Boolean: return v.Boolean;
                case DataType.Number: return v.Number;
                case DataType.String: return v.String;
                case DataType.Table: return new LuaTable(this, v.Table);
                case DataType.Function: case DataType.ClrFunction: return new LuaFunction(this, v);
                case DataType.UserData: return v.UserData.Object;
                case DataType.Tuple: return v.Tuple.Length > 0 ? ToObject(v.Tuple[0]) : null;
                default: return null;
            }
        }

        /// <summary>The value as a t: a table {x, y, z} as a vector.</summary>
        public object ToObject(DynValue v, Type t)
        {
            if (v.Type == DataType.Table && (t == typeof(UnityEngine.Vector3) || t == typeof(UnityEngine.Vector2)))
            {
                float x = Num(v.Table, "x"), y = Num(v.Table, "y"), z = Num(v.Table, "z");
                return t == typeof(UnityEngine.Vector3) ? (object)new UnityEngine.Vector3(x, y, z) : new UnityEngine.Vector2(x, y);
            }
            return ToObject(v);
        }

        static float Num(Table t, string k) { return (float)(t.Get(k).CastToNumber() ?? 0); }

        public object[] ToObjects(DynValue v)
        {
            if (v.Type == DataType.Void) return new object[0];
            if (v.Type != DataType.Tuple) return new[] { ToObject(v) };
            var r = new object[v.Tuple.Length];
            for (int i = 0; i < r.Length; i++) r[i] = ToObject(v.Tuple[i]);
            return r;
        }

        // The userdata side: index/newindex go to the registered methods and fields of the object's type.
        string IUserDataDescriptor.Name { get { return "userdata"; } }
        Type IUserDataDescriptor.Type { get { return typeof(object); } }

        DynValue IUserDataDescriptor.Index(Script script, object obj, DynValue index, bool isDirectIndexing)
        {
            string key = index.CastToString();
            object found = Find(Registered(obj.GetType()), key);
            if (found is DynValue m) return m;
            if (found is LuaField f && f.getter != null) return Invoke(f.getter, new[] { UserData.Create(obj, this), index });
            throw new ScriptRuntimeException("unknown member name " + key + " of " + obj.GetType().Name);
        }

        bool IUserDataDescriptor.SetIndex(Script script, object obj, DynValue index, DynValue value, bool isDirectIndexing)
        {
            string key = index.CastToString();
            if (Find(Registered(obj.GetType()), key) is LuaField f && f.setter != null)
            {
                Invoke(f.setter, new[] { UserData.Create(obj, this), index, value });
                return true;
            }
            throw new ScriptRuntimeException("field or property " + key + " of " + obj.GetType().Name + " cannot be set");
        }

        string IUserDataDescriptor.AsString(object obj) { return obj.ToString(); }

        DynValue IUserDataDescriptor.MetaIndex(Script script, object obj, string metaname)
        {
            return metaname.StartsWith("__") ? Find(Registered(obj.GetType()), metaname) as DynValue : null;
        }

        bool IUserDataDescriptor.IsTypeCompatible(Type type, object obj) { return type.IsInstanceOfType(obj); }
    }
}
