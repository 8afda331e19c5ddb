using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.BoxCollider2D: registers the class as "BoxCollider2D" on UnityEngine.Collider2D. LuaBinder calls Register; no other member is called.
/// </summary>
public class BoxCollider2DWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "BoxCollider2D", typeof(UnityEngine.BoxCollider2D), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.Collider2D));
	}
}
