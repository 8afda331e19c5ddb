using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.Coroutine: registers the class as "Coroutine" on UnityEngine.YieldInstruction. LuaBinder calls Register; no other member is called.
/// </summary>
public class CoroutineWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "Coroutine", typeof(UnityEngine.Coroutine), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.YieldInstruction));
	}
}
