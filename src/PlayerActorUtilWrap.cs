using System;
using LuaInterface;

/// <summary>
/// Lua binding for PlayerActorUtil: registers the class as "PlayerActorUtil" on object. LuaBinder calls Register; no other member is called.
/// </summary>
public class PlayerActorUtilWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "PlayerActorUtil", typeof(PlayerActorUtil), new LuaMethod[0], new LuaField[0], typeof(object));
	}
}
