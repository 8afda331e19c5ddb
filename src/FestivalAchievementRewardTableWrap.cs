using System;
using LuaInterface;

/// <summary>
/// Lua binding for FestivalAchievementRewardTable: registers the class as "FestivalAchievementRewardTable" on TableBase. LuaBinder calls Register; no other member is called.
/// </summary>
public class FestivalAchievementRewardTableWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "FestivalAchievementRewardTable", typeof(FestivalAchievementRewardTable), new LuaMethod[0], new LuaField[0], typeof(TableBase));
	}
}
