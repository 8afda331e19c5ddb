using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.TextMesh: registers the class as "TextMesh" on UnityEngine.Component. LuaBinder calls Register; no other member is called.
/// </summary>
public class TextMeshWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "TextMesh", typeof(UnityEngine.TextMesh), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.Component));
	}
}
