/*
 * Forwards a Lua function and table to the inherited setColliderDelegate.
 */
using LuaInterface;

public class ClearBullets : OverlapSphereDynamic
{
    public void setClearBulletsColliderDelegate(LuaFunction func, LuaTable tab)
    {
        setColliderDelegate(func, tab);
    }
}
