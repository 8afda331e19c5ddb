using System;
using LuaInterface;

/// <summary>
/// Lua binding for SceneMonsterTable: registers the class as "SceneMonsterTable" on TableBase. LuaBinder calls Register; no other member is called.
/// </summary>
public class SceneMonsterTableWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "SceneMonsterTable", typeof(SceneMonsterTable), new LuaMethod[0], new LuaField[0], typeof(TableBase));
	}
}
