using System;
using LuaInterface;

/// <summary>
/// Lua binding for WarSettingTable: registers the class as "WarSettingTable" on TableBase. LuaBinder calls Register; no other member is called.
/// </summary>
public class WarSettingTableWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "WarSettingTable", typeof(WarSettingTable), new LuaMethod[0], new LuaField[0], typeof(TableBase));
	}
}
