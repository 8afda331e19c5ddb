using System;
using LuaInterface;

/// <summary>
/// Lua binding for SceneSettingTable: registers the class as "SceneSettingTable" on TableBase. LuaBinder calls Register; no other member is called.
/// </summary>
public class SceneSettingTableWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "SceneSettingTable", typeof(SceneSettingTable), new LuaMethod[0], new LuaField[0], typeof(TableBase));
	}
}
