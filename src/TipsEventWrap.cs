using System;
using LuaInterface;

/// <summary>
/// Lua binding for TipsEvent: registers the class as "TipsEvent" on UnityEngine.MonoBehaviour. LuaBinder calls Register; no other member is called.
/// </summary>
public class TipsEventWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "TipsEvent", typeof(TipsEvent), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.MonoBehaviour));
	}
}
