using System;
using LuaInterface;

/// <summary>
/// Lua binding for FellowData: registers the class as "FellowData" on object. LuaBinder calls Register; no other member is called.
/// </summary>
public class FellowDataWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "FellowData", typeof(FellowData), new LuaMethod[0], new LuaField[0], typeof(object));
	}
}
