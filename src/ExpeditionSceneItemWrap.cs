using System;
using LuaInterface;

/// <summary>
/// Lua binding for ExpeditionSceneItem: registers the class as "ExpeditionSceneItem" on object. LuaBinder calls Register; no other member is called.
/// </summary>
public class ExpeditionSceneItemWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "ExpeditionSceneItem", typeof(ExpeditionSceneItem), new LuaMethod[0], new LuaField[0], typeof(object));
	}
}
