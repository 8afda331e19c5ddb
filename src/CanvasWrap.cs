using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.Canvas: registers the class as "Canvas" on UnityEngine.Behaviour. LuaBinder calls Register; no other member is called.
/// </summary>
public class CanvasWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "Canvas", typeof(UnityEngine.Canvas), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.Behaviour));
	}
}
