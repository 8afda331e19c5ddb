using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.Mathf: registers the class as "Mathf". LuaBinder calls Register; no other member is called.
/// </summary>
public class MathfWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "Mathf", typeof(UnityEngine.Mathf), new LuaMethod[0], new LuaField[0], null);
	}
}
