using System;
using LuaInterface;

/// <summary>
/// Lua binding for System.Collections.IEnumerator: registers the class as "System.Collections.IEnumerator". LuaBinder calls Register; no other member is called.
/// </summary>
public class IEnumeratorWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "System.Collections.IEnumerator", typeof(System.Collections.IEnumerator), new LuaMethod[0], new LuaField[0], null);
	}
}
