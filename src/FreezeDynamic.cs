/*
 * Passes a Lua callback function and table to setColliderDelegate unchanged.
 */
using LuaInterface;

public class FreezeDynamic : OverlapSphereDynamic
{
    public void setFreezeColliderDelegate(LuaFunction func, LuaTable tab)
    {
        setColliderDelegate(func, tab);
    }
}
