using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.Component: registers the class as "Component" on UnityEngine.Object. LuaBinder calls Register; no other member is called.
/// </summary>
public class ComponentWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "Component", typeof(UnityEngine.Component), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.Object));
	}
}
