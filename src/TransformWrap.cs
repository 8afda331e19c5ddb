using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.Transform: registers the class as "Transform" on UnityEngine.Component. LuaBinder calls Register; no other member is called.
/// </summary>
public class TransformWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "Transform", typeof(UnityEngine.Transform), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.Component));
	}
}
