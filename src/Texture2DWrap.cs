using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.Texture2D: registers the class as "Texture2D" on UnityEngine.Texture. LuaBinder calls Register; no other member is called.
/// </summary>
public class Texture2DWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "Texture2D", typeof(UnityEngine.Texture2D), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.Texture));
	}
}
