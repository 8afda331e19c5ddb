using System;
using LuaInterface;

/// <summary>
/// Lua binding for stFundActivityGiftParam: registers the class as "stFundActivityGiftParam". LuaBinder calls Register; no other member is called.
/// </summary>
public class stFundActivityGiftParamWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "stFundActivityGiftParam", typeof(stFundActivityGiftParam), new LuaMethod[0], new LuaField[0], null);
	}
}
