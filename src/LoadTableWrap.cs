using System;
using LuaInterface;

/// <summary>
/// Lua binding for LoadTable: registers the class as "LoadTable" on TableBase. LuaBinder calls Register; no other member is called.
/// </summary>
public class LoadTableWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "LoadTable", typeof(LoadTable), new LuaMethod[0], new LuaField[0], typeof(TableBase));
	}
}
