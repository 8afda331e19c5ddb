using System;
using LuaInterface;

/// <summary>
/// Lua binding for stDropInfo: registers the class as "stDropInfo". LuaBinder calls Register; no other member is called.
/// </summary>
public class stDropInfoWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "stDropInfo", typeof(stDropInfo), new LuaMethod[0], new LuaField[0], null);
	}
}
