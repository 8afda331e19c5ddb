using System;
using LuaInterface;

/// <summary>
/// Lua binding for MultipleProfitDropInfoTable: registers the class as "MultipleProfitDropInfoTable" on TableBase. LuaBinder calls Register; no other member is called.
/// </summary>
public class MultipleProfitDropInfoTableWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "MultipleProfitDropInfoTable", typeof(MultipleProfitDropInfoTable), new LuaMethod[0], new LuaField[0], typeof(TableBase));
	}
}
