using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.Material: registers the class as "Material" on UnityEngine.Object. LuaBinder calls Register; no other member is called.
/// </summary>
public class MaterialWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "Material", typeof(UnityEngine.Material), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.Object));
	}
}
