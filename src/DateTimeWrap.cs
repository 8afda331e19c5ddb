using System;
using LuaInterface;

/// <summary>
/// Lua binding for System.DateTime: registers the class as "System.DateTime". LuaBinder calls Register; no other member is called.
/// </summary>
public class DateTimeWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "System.DateTime", typeof(System.DateTime), new LuaMethod[0], new LuaField[0], null);
	}
}
