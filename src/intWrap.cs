using System;
using LuaInterface;

/// <summary>
/// Lua binding for int: registers the class as "int". LuaBinder calls Register; no other member is called.
/// </summary>
public class intWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "int", typeof(int), new LuaMethod[0], new LuaField[0], null);
	}
}
