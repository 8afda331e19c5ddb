using System;
using LuaInterface;

/// <summary>
/// Lua binding for System.Type: registers the class as "System.Type" on System.Reflection.MemberInfo. LuaBinder calls Register; no other member is called.
/// </summary>
public class TypeWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "System.Type", typeof(System.Type), new LuaMethod[0], new LuaField[0], typeof(System.Reflection.MemberInfo));
	}
}
