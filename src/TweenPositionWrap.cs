using System;
using LuaInterface;

/// <summary>
/// Lua binding for TweenPosition: registers the class as "TweenPosition" on object. LuaBinder calls Register; no other member is called.
/// </summary>
public class TweenPositionWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "TweenPosition", typeof(TweenPosition), new LuaMethod[0], new LuaField[0], typeof(object));
	}
}
