using System;
using LuaInterface;

/// <summary>
/// Lua binding for TaskItem: registers the class as "TaskItem" on object. LuaBinder calls Register; no other member is called.
/// </summary>
public class TaskItemWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "TaskItem", typeof(TaskItem), new LuaMethod[0], new LuaField[0], typeof(object));
	}
}
