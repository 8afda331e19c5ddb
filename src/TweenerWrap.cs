using System;
using LuaInterface;

/// <summary>
/// Lua binding for Tweener: registers the class as "Tweener" on object. LuaBinder calls Register; no other member is called.
/// </summary>
public class TweenerWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "Tweener", typeof(Tweener), new LuaMethod[0], new LuaField[0], typeof(object));
	}
}
