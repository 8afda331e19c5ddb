using System;
using LuaInterface;

/// <summary>
/// Lua binding for TWayPoint.TWayPointItem: registers the class as "TWayPoint.TWayPointItem". LuaBinder calls Register; no other member is called.
/// </summary>
public class TWayPoint_TWayPointItemWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "TWayPoint.TWayPointItem", typeof(TWayPoint.TWayPointItem), new LuaMethod[0], new LuaField[0], null);
	}
}
