using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.UI.Selectable: registers the class as "UnityEngine.UI.Selectable" on UnityEngine.EventSystems.UIBehaviour. LuaBinder calls Register; no other member is called.
/// </summary>
public class UnityEngine_UI_SelectableWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.Selectable", typeof(UnityEngine.UI.Selectable), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.EventSystems.UIBehaviour));
	}
}
