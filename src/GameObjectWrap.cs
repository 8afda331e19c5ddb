using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.GameObject: registers the class as "GameObject" on UnityEngine.Object. LuaBinder calls Register; no other member is called.
/// </summary>
public class GameObjectWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "GameObject", typeof(UnityEngine.GameObject), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.Object));
	}
}
