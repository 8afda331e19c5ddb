using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.EventSystems.PointerEventData: registers the class as "UnityEngine.EventSystems.PointerEventData" on UnityEngine.EventSystems.BaseEventData. LuaBinder calls Register; no other member is called.
/// </summary>
public class UnityEngine_EventSystems_PointerEventDataWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.EventSystems.PointerEventData", typeof(UnityEngine.EventSystems.PointerEventData), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.EventSystems.BaseEventData));
	}
}
