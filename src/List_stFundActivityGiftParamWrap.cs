using System;
using LuaInterface;

/// <summary>
/// Lua binding for System.Collections.Generic.List&lt;stFundActivityGiftParam&gt;: registers the class as "ListDataTable" on stFundActivityGiftParam. LuaBinder calls Register; no other member is called.
/// </summary>
public class List_stFundActivityGiftParamWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "ListDataTable", typeof(System.Collections.Generic.List<stFundActivityGiftParam>), new LuaMethod[0], new LuaField[0], typeof(stFundActivityGiftParam));
	}
}
