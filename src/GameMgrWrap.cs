using System;
using LuaInterface;

/// <summary>
/// Lua binding for GameMgr: registers the class as "GameMgr" on UnityEngine.MonoBehaviour. LuaBinder calls Register; no other member is called.
/// </summary>
public class GameMgrWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "GameMgr", typeof(GameMgr), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.MonoBehaviour));
	}
}
