using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.Debug: registers the class as "Debug" on object. LuaBinder calls Register; no other member is called.
/// </summary>
public class DebugWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "Debug", typeof(UnityEngine.Debug), new LuaMethod[0], new LuaField[0], typeof(object));
	}
}
