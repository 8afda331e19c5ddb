using System;
using LuaInterface;

/// <summary>
/// Lua binding for System.Collections.Generic.List&lt;string&gt;: registers the class as "ListDataTable" on string. LuaBinder calls Register; no other member is called.
/// </summary>
public class List_stringWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "ListDataTable", typeof(System.Collections.Generic.List<string>), new LuaMethod[0], new LuaField[0], typeof(string));
	}
}
