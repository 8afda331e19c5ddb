using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.Behaviour: registers the class as "Behaviour" on UnityEngine.Component. LuaBinder calls Register; no other member is called.
/// </summary>
public class BehaviourWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "Behaviour", typeof(UnityEngine.Behaviour), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.Component));
	}
}
