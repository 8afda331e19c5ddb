using System;
using LuaInterface;

/// <summary>
/// Lua binding for SelreNo.SocketEvent: registers the class as "SelreNo.SocketEvent" on object. LuaBinder calls Register; no other member is called.
/// </summary>
public class SelreNo_SocketEventWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "SelreNo.SocketEvent", typeof(SelreNo.SocketEvent), new LuaMethod[0], new LuaField[0], typeof(object));
	}
}
