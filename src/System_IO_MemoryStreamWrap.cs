using System;
using LuaInterface;

/// <summary>
/// Lua binding for System.IO.MemoryStream: registers the class as "System.IO.MemoryStream" on System.IO.Stream. LuaBinder calls Register; no other member is called.
/// </summary>
public class System_IO_MemoryStreamWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "System.IO.MemoryStream", typeof(System.IO.MemoryStream), new LuaMethod[0], new LuaField[0], typeof(System.IO.Stream));
	}
}
