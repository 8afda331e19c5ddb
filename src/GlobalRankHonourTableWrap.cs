using System;
using LuaInterface;

/// <summary>
/// Lua binding for GlobalRankHonourTable: registers the class as "GlobalRankHonourTable" on TableBase. LuaBinder calls Register; no other member is called.
/// </summary>
public class GlobalRankHonourTableWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "GlobalRankHonourTable", typeof(GlobalRankHonourTable), new LuaMethod[0], new LuaField[0], typeof(TableBase));
	}
}
