/*
 * Plain data holders: ThreadEvent pairs a key with a parameter list, and NotiData pairs a
 * notification name with one payload.
 */
using System.Collections.Generic;
using UnityEngine;
using SimpleFramework.Manager;

public class ThreadEvent
{
    public List<object> evParams = new List<object>();
    public string Key;
}

public class NotiData
{
    public string evName;
    public object evParam;

    public NotiData(string name, object param)
    {
        evName = name;
        evParam = param;
    }
}
