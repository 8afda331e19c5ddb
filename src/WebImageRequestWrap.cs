using System;
using LuaInterface;

/// <summary>
/// Lua binding for WebImageRequest: registers the class as "WebImageRequest" on object. LuaBinder calls Register; no other member is called.
/// </summary>
public class WebImageRequestWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "WebImageRequest", typeof(WebImageRequest), new LuaMethod[0], new LuaField[0], typeof(object));
	}
}
