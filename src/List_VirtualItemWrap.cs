using System;
using LuaInterface;

/// <summary>
/// Lua binding for System.Collections.Generic.List&lt;VirtualItem&gt;: registers the class as "ListDataTable" on VirtualItem. LuaBinder calls Register; no other member is called.
/// </summary>
public class List_VirtualItemWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "ListDataTable", typeof(System.Collections.Generic.List<VirtualItem>), new LuaMethod[0], new LuaField[0], typeof(VirtualItem));
	}
}
