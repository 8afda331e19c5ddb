using System;
using LuaInterface;

/// <summary>
/// Lua binding for System.Collections.Generic.List&lt;GemItem&gt;: registers the class as "ListDataTable" on GemItem. LuaBinder calls Register; no other member is called.
/// </summary>
public class List_GemItemWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "ListDataTable", typeof(System.Collections.Generic.List<GemItem>), new LuaMethod[0], new LuaField[0], typeof(GemItem));
	}
}
