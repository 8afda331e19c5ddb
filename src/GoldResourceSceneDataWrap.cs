using System;
using LuaInterface;

/// <summary>
/// Lua binding for GoldResourceSceneData: registers the class as "GoldResourceSceneData" on object. LuaBinder calls Register; no other member is called.
/// </summary>
public class GoldResourceSceneDataWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "GoldResourceSceneData", typeof(GoldResourceSceneData), new LuaMethod[0], new LuaField[0], typeof(object));
	}
}
