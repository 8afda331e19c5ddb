using System;
using LuaInterface;

/// <summary>
/// Lua binding for GoldClashSceneData: registers the class as "GoldClashSceneData" on object. LuaBinder calls Register; no other member is called.
/// </summary>
public class GoldClashSceneDataWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "GoldClashSceneData", typeof(GoldClashSceneData), new LuaMethod[0], new LuaField[0], typeof(object));
	}
}
