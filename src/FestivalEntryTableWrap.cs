using System;
using LuaInterface;

/// <summary>
/// Lua binding for FestivalEntryTable: registers the class as "FestivalEntryTable" on TableBase. LuaBinder calls Register; no other member is called.
/// </summary>
public class FestivalEntryTableWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "FestivalEntryTable", typeof(FestivalEntryTable), new LuaMethod[0], new LuaField[0], typeof(TableBase));
	}
}
