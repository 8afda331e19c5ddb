using System;
using LuaInterface;

/// <summary>
/// Lua binding for SceneAllianceTable rows: registers the class as "SceneAllianceTable" on TableBase with the one member
/// the Lua side reads, TargetBuffList (AllianceTableMgr.GetSceneAllianceBuffList hands it back to DataTableMgr).
/// </summary>
public class SceneAllianceTableWrap
{
	public static void Register(IntPtr L)
	{
		LuaField[] fields = new LuaField[]
		{
			new LuaField("TargetBuffList", get_TargetBuffList, null),
		};
		LuaScriptMgr.RegisterLib(L, "SceneAllianceTable", typeof(SceneAllianceTable), new LuaMethod[0], fields, typeof(TableBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TargetBuffList(IntPtr L)
	{
		SceneAllianceTable obj = (SceneAllianceTable)LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaDLL.luaL_error(L, "attempt to index TargetBuffList on a nil value");
		}
		// The int[][] goes to Lua as the object itself, so it comes back to C# unchanged.
		LuaScriptMgr.PushArray(L, obj.TargetBuffList);
		return 1;
	}
}
