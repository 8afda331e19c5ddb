using System;
using LuaInterface;

/// <summary>
/// Lua binding for GlobalRankChallengeRewardTable: registers the class as "GlobalRankChallengeRewardTable" on TableBase. LuaBinder calls Register; no other member is called.
/// </summary>
public class GlobalRankChallengeRewardTableWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "GlobalRankChallengeRewardTable", typeof(GlobalRankChallengeRewardTable), new LuaMethod[0], new LuaField[0], typeof(TableBase));
	}
}
