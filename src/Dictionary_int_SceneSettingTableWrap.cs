using System;
using LuaInterface;

/// <summary>
/// Lua binding for System.Collections.Generic.Dictionary&lt;int, SceneSettingTable&gt;: registers the class as "DictDataTable" on SceneSettingTable. LuaBinder calls Register; no other member is called.
/// </summary>
public class Dictionary_int_SceneSettingTableWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "DictDataTable", typeof(System.Collections.Generic.Dictionary<int, SceneSettingTable>), new LuaMethod[0], new LuaField[0], typeof(SceneSettingTable));
	}
}
