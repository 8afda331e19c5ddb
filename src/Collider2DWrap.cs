using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.Collider2D: registers the class as "Collider2D" on UnityEngine.Behaviour. LuaBinder calls Register; no other member is called.
/// </summary>
public class Collider2DWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "Collider2D", typeof(UnityEngine.Collider2D), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.Behaviour));
	}
}
