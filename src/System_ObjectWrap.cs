using System;
using LuaInterface;

/// <summary>
/// Lua binding for object: registers the class as "System.Object". LuaBinder calls Register; no other member is called.
/// </summary>
public class System_ObjectWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "System.Object", typeof(object), new LuaMethod[0], new LuaField[0], null);
	}
}
