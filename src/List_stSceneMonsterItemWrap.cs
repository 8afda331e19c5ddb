using System;
using LuaInterface;

/// <summary>
/// Lua binding for System.Collections.Generic.List&lt;stSceneMonsterItem&gt;: registers the class as "ListDataTable" on stSceneMonsterItem. LuaBinder calls Register; no other member is called.
/// </summary>
public class List_stSceneMonsterItemWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "ListDataTable", typeof(System.Collections.Generic.List<stSceneMonsterItem>), new LuaMethod[0], new LuaField[0], typeof(stSceneMonsterItem));
	}
}
