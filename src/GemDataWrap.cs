using System;
using LuaInterface;

/// <summary>
/// Lua binding for GemData: registers the class as "GemData" on object. LuaBinder calls Register; no other member is called.
/// </summary>
public class GemDataWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "GemData", typeof(GemData), new LuaMethod[0], new LuaField[0], typeof(object));
	}
}
