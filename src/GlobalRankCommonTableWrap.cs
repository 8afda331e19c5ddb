using System;
using LuaInterface;

/// <summary>
/// Lua binding for GlobalRankCommonTable: registers the class as "GlobalRankCommonTable" on TableBase. LuaBinder calls Register; no other member is called.
/// </summary>
public class GlobalRankCommonTableWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "GlobalRankCommonTable", typeof(GlobalRankCommonTable), new LuaMethod[0], new LuaField[0], typeof(TableBase));
	}
}
