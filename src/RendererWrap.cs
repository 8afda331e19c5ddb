using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.Renderer: registers the class as "Renderer" on UnityEngine.Component. LuaBinder calls Register; no other member is called.
/// </summary>
public class RendererWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "Renderer", typeof(UnityEngine.Renderer), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.Component));
	}
}
