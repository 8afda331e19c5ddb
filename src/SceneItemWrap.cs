using System;
using LuaInterface;

/// <summary>
/// Lua binding for SceneItem: registers the class as "SceneItem" on object. LuaBinder calls Register; no other member is called.
/// </summary>
public class SceneItemWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "SceneItem", typeof(SceneItem), new LuaMethod[0], new LuaField[0], typeof(object));
	}
}
