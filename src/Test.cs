/*
 * BlindMethod starts a coroutine that calls a Lua function repeatedly, keeps its first return
 * value as a LuaTable, and when that table's "res" parses as true, calls the callback and destroys
 * this GameObject.
 */
using UnityEngine;
using System.Collections;
using LuaInterface;

public class Test : MonoBehaviour {
    public LuaTable table = null;

	// Use this for initialization
	void Start () {
	
	}

    public void BlindMethod(LuaFunction func,LuaFunction cb) 
    {
        StartCoroutine(PollUntilRes(func,cb));
    }

    IEnumerator PollUntilRes(LuaFunction func,LuaFunction cb)
    {
        while (true)
        {
            // Polling ends as soon as the function returns no values.
            if (func.Call().Length == 0) yield break;
            table = func.Call()[0] as LuaTable;        
            yield return new WaitForEndOfFrame();
            if (func.Call().Length == 0) yield break;
            if (table["res"] != null)
            {
                bool res = false;
                bool.TryParse(table["res"].ToString(), out res);
                if (res)
                {
                    cb.Call();
                    DestroyImmediate(this.gameObject);
                }
            }
        }
    }
}
