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

    /// <summary>Runs frames of 1/30 s for that many seconds.</summary>
    protected static void Run(float seconds) { Host.Run(seconds); }
}
