using System;
using LuaInterface;

/// <summary>
/// Lua binding for MagicClashSceneData: registers the class as "MagicClashSceneData" on object. LuaBinder calls Register; no other member is called.
/// </summary>
public class MagicClashSceneDataWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "MagicClashSceneData", typeof(MagicClashSceneData), new LuaMethod[0], new LuaField[0], typeof(object));
	}
}
