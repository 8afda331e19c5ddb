using System;
using LuaInterface;

/// <summary>
/// Lua binding for stMultipleProfitDropInfoParam: registers the class as "stMultipleProfitDropInfoParam". LuaBinder calls Register; no other member is called.
/// </summary>
public class stMultipleProfitDropInfoParamWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "stMultipleProfitDropInfoParam", typeof(stMultipleProfitDropInfoParam), new LuaMethod[0], new LuaField[0], null);
	}
}
