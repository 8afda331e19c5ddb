using System;
using LuaInterface;

/// <summary>
/// Lua binding for FestivalSheduleTable.stFestivalSheduleItem: registers the class as "FestivalSheduleTable.stFestivalSheduleItem". LuaBinder calls Register; no other member is called.
/// </summary>
public class FestivalSheduleTable_stFestivalSheduleItemWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "FestivalSheduleTable.stFestivalSheduleItem", typeof(FestivalSheduleTable.stFestivalSheduleItem), new LuaMethod[0], new LuaField[0], null);
	}
}
