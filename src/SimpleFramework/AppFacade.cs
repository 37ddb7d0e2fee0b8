using System.Collections.Generic;
using UnityEngine;
using SimpleFramework.Manager;

/// <summary>
/// Starts the game's managers on the "GameManager" object that GlobalGenerator made, and keeps
/// them by name for the scripts that look them up.
/// </summary>
public class AppFacade
{
    static AppFacade instance;
    readonly Dictionary<string, object> managers = new Dictionary<string, object>();

    public static AppFacade Instance
    {
        get
        {
            if (instance == null) instance = new AppFacade();
            return instance;
        }
    }

    public void StartUp()
    {
        GameObject go = GameObject.Find("GameManager");
        LuaScriptMgr lua = new LuaScriptMgr();
        lua.Start();
        AddManager("LuaScriptMgr", lua);
        AddManager("GameManager", go.AddComponent<GameManager>());
        AddManager("SDKManager", go.AddComponent<SDKManager>());
    }

    public void AddManager(string name, object manager)
    {
        managers[name] = manager;
    }

    public T GetManager<T>(string name) where T : class
    {
        object manager;
        return managers.TryGetValue(name, out manager) ? manager as T : null;
    }
}
