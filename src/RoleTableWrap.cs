using System;
using LuaInterface;

/// <summary>
/// Lua binding for RoleTable: registers the class as "RoleTable" on TableBase. LuaBinder calls Register; no other member is called.
/// </summary>
public class RoleTableWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "RoleTable", typeof(RoleTable), new LuaMethod[0], new LuaField[0], typeof(TableBase));
	}
}
