using System;
using LuaInterface;

/// <summary>
/// Lua binding for UITextHref: registers the class as "UITextHref" on object. LuaBinder calls Register; no other member is called.
/// </summary>
public class UITextHrefWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UITextHref", typeof(UITextHref), new LuaMethod[0], new LuaField[0], typeof(object));
	}
}
