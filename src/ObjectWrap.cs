using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.Object: registers the class as "Object" on object. LuaBinder calls Register; no other member is called.
/// </summary>
public class ObjectWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "Object", typeof(UnityEngine.Object), new LuaMethod[0], new LuaField[0], typeof(object));
	}
}
