using System;
using LuaInterface;

/// <summary>
/// Lua binding for System.Collections.Generic.List&lt;object&gt;: registers the class as "ListDataTable" on object. LuaBinder calls Register; no other member is called.
/// </summary>
public class List_objectWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "ListDataTable", typeof(System.Collections.Generic.List<object>), new LuaMethod[0], new LuaField[0], typeof(object));
	}
}
