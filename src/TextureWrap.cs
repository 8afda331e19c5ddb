using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.Texture: registers the class as "Texture" on UnityEngine.Object. LuaBinder calls Register; no other member is called.
/// </summary>
public class TextureWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "Texture", typeof(UnityEngine.Texture), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.Object));
	}
}
