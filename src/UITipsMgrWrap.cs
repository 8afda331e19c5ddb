using System;
using LuaInterface;

/// <summary>
/// Lua binding for UITipsMgr: registers the class as "UITipsMgr" on object. LuaBinder calls Register; no other member is called.
/// </summary>
public class UITipsMgrWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UITipsMgr", typeof(UITipsMgr), new LuaMethod[0], new LuaField[0], typeof(object));
	}
}
