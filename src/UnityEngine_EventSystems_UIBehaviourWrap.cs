using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.EventSystems.UIBehaviour: registers the class as "UnityEngine.EventSystems.UIBehaviour" on UnityEngine.MonoBehaviour. LuaBinder calls Register; no other member is called.
/// </summary>
public class UnityEngine_EventSystems_UIBehaviourWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.EventSystems.UIBehaviour", typeof(UnityEngine.EventSystems.UIBehaviour), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.MonoBehaviour));
	}
}
