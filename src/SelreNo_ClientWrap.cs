using System;
using LuaInterface;

/// <summary>
/// Lua binding for SelreNo.Client: registers the class as "SelreNo.Client" on object. LuaBinder calls Register; no other member is called.
/// </summary>
public class SelreNo_ClientWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "SelreNo.Client", typeof(SelreNo.Client), new LuaMethod[0], new LuaField[0], typeof(object));
	}
}
