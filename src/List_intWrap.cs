using System;
using LuaInterface;

/// <summary>
/// Lua binding for System.Collections.Generic.List&lt;int&gt;: registers the class as "ListDataTable" on int. LuaBinder calls Register; no other member is called.
/// </summary>
public class List_intWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "ListDataTable", typeof(System.Collections.Generic.List<int>), new LuaMethod[0], new LuaField[0], typeof(int));
	}
}
