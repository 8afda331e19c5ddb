using System;
using LuaInterface;

/// <summary>
/// Lua binding for ExpeditonEnemyItem: registers the class as "ExpeditonEnemyItem" on object. LuaBinder calls Register; no other member is called.
/// </summary>
public class ExpeditonEnemyItemWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "ExpeditonEnemyItem", typeof(ExpeditonEnemyItem), new LuaMethod[0], new LuaField[0], typeof(object));
	}
}
