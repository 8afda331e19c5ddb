using System;
using LuaInterface;

/// <summary>
/// Lua binding for float: registers the class as "float". LuaBinder calls Register; no other member is called.
/// </summary>
public class floatWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "float", typeof(float), new LuaMethod[0], new LuaField[0], null);
	}
}
