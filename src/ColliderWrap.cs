using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.Collider: registers the class as "Collider" on UnityEngine.Component. LuaBinder calls Register; no other member is called.
/// </summary>
public class ColliderWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "Collider", typeof(UnityEngine.Collider), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.Component));
	}
}
