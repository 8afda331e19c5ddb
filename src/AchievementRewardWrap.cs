using System;
using LuaInterface;

/// <summary>
/// Lua binding for AchievementReward: registers the class as "AchievementReward". LuaBinder calls Register; no other member is called.
/// </summary>
public class AchievementRewardWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "AchievementReward", typeof(AchievementReward), new LuaMethod[0], new LuaField[0], null);
	}
}
