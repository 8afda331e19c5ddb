using System;
using LuaInterface;

/// <summary>
/// Lua binding for MsgInforMation: registers the class as "MsgInforMation" on object. LuaBinder calls Register; no other member is called.
/// </summary>
public class MsgInforMationWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "MsgInforMation", typeof(MsgInforMation), new LuaMethod[0], new LuaField[0], typeof(object));
	}
}
