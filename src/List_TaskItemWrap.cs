using System;
using LuaInterface;

/// <summary>
/// Lua binding for System.Collections.Generic.List&lt;TaskItem&gt;: registers the class as "ListDataTable" on TaskItem. LuaBinder calls Register; no other member is called.
/// </summary>
public class List_TaskItemWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "ListDataTable", typeof(System.Collections.Generic.List<TaskItem>), new LuaMethod[0], new LuaField[0], typeof(TaskItem));
	}
}
