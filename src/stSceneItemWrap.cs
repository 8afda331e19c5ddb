using System;
using LuaInterface;

/// <summary>
/// Lua binding for stSceneItem: registers the class as "stSceneItem". LuaBinder calls Register; no other member is called.
/// </summary>
public class stSceneItemWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "stSceneItem", typeof(stSceneItem), new LuaMethod[0], new LuaField[0], null);
	}
}
