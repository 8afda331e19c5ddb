using System;
using LuaInterface;

/// <summary>
/// Lua binding for BossStageRewardTable: registers the class as "BossStageRewardTable" on TableBase. LuaBinder calls Register; no other member is called.
/// </summary>
public class BossStageRewardTableWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "BossStageRewardTable", typeof(BossStageRewardTable), new LuaMethod[0], new LuaField[0], typeof(TableBase));
	}
}
