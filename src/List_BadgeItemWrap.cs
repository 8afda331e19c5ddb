using System;
using LuaInterface;

/// <summary>
/// Lua binding for System.Collections.Generic.List&lt;BadgeItem&gt;: registers the class as "ListDataTable" on BadgeItem. LuaBinder calls Register; no other member is called.
/// </summary>
public class List_BadgeItemWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "ListDataTable", typeof(System.Collections.Generic.List<BadgeItem>), new LuaMethod[0], new LuaField[0], typeof(BadgeItem));
	}
}
