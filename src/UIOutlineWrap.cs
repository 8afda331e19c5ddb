using System;
using LuaInterface;

/// <summary>
/// Lua binding for UIOutline: registers the class as "UIOutline" on object. LuaBinder calls Register; no other member is called.
/// </summary>
public class UIOutlineWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UIOutline", typeof(UIOutline), new LuaMethod[0], new LuaField[0], typeof(object));
	}
}
