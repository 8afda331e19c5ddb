using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.SpriteRenderer: registers the class as "SpriteRenderer" on UnityEngine.Renderer. LuaBinder calls Register; no other member is called.
/// </summary>
public class SpriteRendererWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "SpriteRenderer", typeof(UnityEngine.SpriteRenderer), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.Renderer));
	}
}
