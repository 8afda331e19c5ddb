using System;
using LuaInterface;

/// <summary>
/// Lua binding for GlobalRankRewardTable: registers the class as "GlobalRankRewardTable" on TableBase. LuaBinder calls Register; no other member is called.
/// </summary>
public class GlobalRankRewardTableWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "GlobalRankRewardTable", typeof(GlobalRankRewardTable), new LuaMethod[0], new LuaField[0], typeof(TableBase));
	}
}
