namespace SimpleFramework
{
    public static class Util
    {
        /// <summary>
        /// Calls the Lua function module.func through the Lua manager and returns its results (null
        /// when the manager or the function is missing).
        /// </summary>
        public static object[] CallMethod(string module, string func, params object[] args)
        {
            LuaScriptMgr luaMgr = AppFacade.Instance.GetManager<LuaScriptMgr>("LuaScriptMgr");
            if (luaMgr == null) return null;
            return luaMgr.CallLuaFunction(module + "." + func, args);
        }
    }
}
