using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.BoxCollider: registers the class as "BoxCollider" on UnityEngine.Collider. LuaBinder calls Register; no other member is called.
/// </summary>
public class BoxColliderWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "BoxCollider", typeof(UnityEngine.BoxCollider), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.Collider));
	}
}
