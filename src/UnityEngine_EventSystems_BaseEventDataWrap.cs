using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.EventSystems.BaseEventData: registers the class as "UnityEngine.EventSystems.BaseEventData" on UnityEngine.EventSystems.AbstractEventData. LuaBinder calls Register; no other member is called.
/// </summary>
public class UnityEngine_EventSystems_BaseEventDataWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.EventSystems.BaseEventData", typeof(UnityEngine.EventSystems.BaseEventData), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.EventSystems.AbstractEventData));
	}
}
