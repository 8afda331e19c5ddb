using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.Rect: registers the class as "Rect". LuaBinder calls Register; no other member is called.
/// </summary>
public class RectWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "Rect", typeof(UnityEngine.Rect), new LuaMethod[0], new LuaField[0], null);
	}
}
