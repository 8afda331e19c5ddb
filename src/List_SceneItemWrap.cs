using System;
using LuaInterface;

/// <summary>
/// Lua binding for System.Collections.Generic.List&lt;SceneItem&gt;: registers the class as "ListDataTable" on SceneItem. LuaBinder calls Register; no other member is called.
/// </summary>
public class List_SceneItemWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "ListDataTable", typeof(System.Collections.Generic.List<SceneItem>), new LuaMethod[0], new LuaField[0], typeof(SceneItem));
	}
}
