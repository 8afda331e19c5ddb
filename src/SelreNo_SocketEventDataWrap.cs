using System;
using LuaInterface;

/// <summary>
/// Lua binding for SelreNo.SocketEventData: registers the class as "SelreNo.SocketEventData" on object. LuaBinder calls Register; no other member is called.
/// </summary>
public class SelreNo_SocketEventDataWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "SelreNo.SocketEventData", typeof(SelreNo.SocketEventData), new LuaMethod[0], new LuaField[0], typeof(object));
	}
}
