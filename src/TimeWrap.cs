using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.Time: registers the class as "Time" on object. LuaBinder calls Register; no other member is called.
/// </summary>
public class TimeWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "Time", typeof(UnityEngine.Time), new LuaMethod[0], new LuaField[0], typeof(object));
	}
}
