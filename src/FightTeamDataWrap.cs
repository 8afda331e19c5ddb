using System;
using LuaInterface;

/// <summary>
/// Lua binding for FightTeamData: registers the class as "FightTeamData" on object. LuaBinder calls Register; no other member is called.
/// </summary>
public class FightTeamDataWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "FightTeamData", typeof(FightTeamData), new LuaMethod[0], new LuaField[0], typeof(object));
	}
}
