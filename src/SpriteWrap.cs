using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.Sprite: registers the class as "Sprite" on UnityEngine.Object. LuaBinder calls Register; no other member is called.
/// </summary>
public class SpriteWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "Sprite", typeof(UnityEngine.Sprite), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.Object));
	}
}
