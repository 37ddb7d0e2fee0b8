using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: each starts and ends with an empty world. Objects are built inactive, so
/// their fields can be set before Awake, as a scene sets them, and then switched on.
/// </summary>
public abstract class World : IDisposable
{
    protected World() { Host.Clear(); }
    public void Dispose() { Host.Clear(); }

    /// <summary>An inactive object with these components, under parent.</summary>
    protected static GameObject Make(string name, Transform parent = null, params Type[] components)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        if (parent != null) go.transform.SetParent(parent, false);
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    /// <summary>
    /// The Lua manager AppFacade.StartUp made (on a "GameManager" object, as GlobalGenerator makes
    /// it), started once per test with a fresh Lua state: DoString runs code, lua["name"] = obj sets a global.
    /// </summary>
    protected static LuaScriptMgr Lua()
    {
        var gm = AppFacade.Instance.GetManager<SimpleFramework.Manager.GameManager>("GameManager");
        if (gm == null)
        {
            if (GameObject.Find("GameManager") == null) new GameObject("GameManager");
            AppFacade.Instance.StartUp();
        }
        return AppFacade.Instance.GetManager<LuaScriptMgr>("LuaScriptMgr");
    }

    /// <summary>Runs frames of 1/30 s for that many seconds.</summary>
    protected static void Run(float seconds) { Host.Run(seconds); }
}
