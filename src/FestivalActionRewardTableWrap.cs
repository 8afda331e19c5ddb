using System;
using LuaInterface;

/// <summary>
/// Lua binding for FestivalActionRewardTable: registers the class as "FestivalActionRewardTable" on TableBase. LuaBinder calls Register; no other member is called.
/// </summary>
public class FestivalActionRewardTableWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "FestivalActionRewardTable", typeof(FestivalActionRewardTable), new LuaMethod[0], new LuaField[0], typeof(TableBase));
	}
}
