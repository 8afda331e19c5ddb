using System;
using LuaInterface;

/// <summary>
/// Lua binding for ItemData: registers the class as "ItemData" on object. LuaBinder calls Register; no other member is called.
/// </summary>
public class ItemDataWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "ItemData", typeof(ItemData), new LuaMethod[0], new LuaField[0], typeof(object));
	}
}
