using System;
using LuaInterface;

/// <summary>
/// Lua binding for TweenScale: registers the class as "TweenScale" on object. LuaBinder calls Register; no other member is called.
/// </summary>
public class TweenScaleWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "TweenScale", typeof(TweenScale), new LuaMethod[0], new LuaField[0], typeof(object));
	}
}
