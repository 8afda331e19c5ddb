using System;
using LuaInterface;

/// <summary>
/// Lua binding for TweenRotation: registers the class as "TweenRotation" on object. LuaBinder calls Register; no other member is called.
/// </summary>
public class TweenRotationWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "TweenRotation", typeof(TweenRotation), new LuaMethod[0], new LuaField[0], typeof(object));
	}
}
