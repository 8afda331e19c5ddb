using System;
using LuaInterface;

/// <summary>
/// Lua binding for FestivalActionRewardItem: registers the class as "FestivalActionRewardItem" on object. LuaBinder calls Register; no other member is called.
/// </summary>
public class FestivalActionRewardItemWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "FestivalActionRewardItem", typeof(FestivalActionRewardItem), new LuaMethod[0], new LuaField[0], typeof(object));
	}
}
