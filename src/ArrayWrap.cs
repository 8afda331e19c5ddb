using System;
using LuaInterface;

/// <summary>
/// Lua binding for System.Array: registers the class as "System.Array" on object. LuaBinder calls Register; no other member is called.
/// </summary>
public class ArrayWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "System.Array", typeof(System.Array), new LuaMethod[0], new LuaField[0], typeof(object));
	}
}
