using System;
using LuaInterface;

/// <summary>
/// Lua binding for System.Collections.Generic.List&lt;float&gt;: registers the class as "ListDataTable" on float. LuaBinder calls Register; no other member is called.
/// </summary>
public class List_floatWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "ListDataTable", typeof(System.Collections.Generic.List<float>), new LuaMethod[0], new LuaField[0], typeof(float));
	}
}
