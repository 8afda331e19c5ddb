using System;
using LuaInterface;

/// <summary>
/// Lua binding for System.Collections.Generic.List&lt;EquipItemNew&gt;: registers the class as "ListDataTable" on EquipItemNew. LuaBinder calls Register; no other member is called.
/// </summary>
public class List_EquipItemNewWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "ListDataTable", typeof(System.Collections.Generic.List<EquipItemNew>), new LuaMethod[0], new LuaField[0], typeof(EquipItemNew));
	}
}
