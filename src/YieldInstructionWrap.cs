using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.YieldInstruction: registers the class as "YieldInstruction" on object. LuaBinder calls Register; no other member is called.
/// </summary>
public class YieldInstructionWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "YieldInstruction", typeof(UnityEngine.YieldInstruction), new LuaMethod[0], new LuaField[0], typeof(object));
	}
}
