using System;
using LuaInterface;

/// <summary>
/// Lua binding for System.Collections.Generic.List&lt;VipChargeTable&gt;: registers the class as "ListDataTable" on VipChargeTable. LuaBinder calls Register; no other member is called.
/// </summary>
public class List_VipChargeTableWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "ListDataTable", typeof(System.Collections.Generic.List<VipChargeTable>), new LuaMethod[0], new LuaField[0], typeof(VipChargeTable));
	}
}
