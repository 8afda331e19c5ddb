using System;
using LuaInterface;

/// <summary>
/// Lua binding for GemItem: registers the class as "GemItem" on VirtualItem. LuaBinder calls Register; no other member is called.
/// </summary>
public class GemItemWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "GemItem", typeof(GemItem), new LuaMethod[0], new LuaField[0], typeof(VirtualItem));
	}
}
