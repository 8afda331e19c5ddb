using System;
using LuaInterface;

/// <summary>
/// Lua binding for System.Collections.Generic.List&lt;ItemData&gt;: registers the class as "ListDataTable" on ItemData. LuaBinder calls Register; no other member is called.
/// </summary>
public class List_ItemDataWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "ListDataTable", typeof(System.Collections.Generic.List<ItemData>), new LuaMethod[0], new LuaField[0], typeof(ItemData));
	}
}
