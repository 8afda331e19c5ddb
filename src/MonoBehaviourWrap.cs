using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.MonoBehaviour: registers the class as "MonoBehaviour" on UnityEngine.Behaviour. LuaBinder calls Register; no other member is called.
/// </summary>
public class MonoBehaviourWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "MonoBehaviour", typeof(UnityEngine.MonoBehaviour), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.Behaviour));
	}
}
