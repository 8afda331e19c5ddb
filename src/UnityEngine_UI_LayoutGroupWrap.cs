using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.UI.LayoutGroup: registers the class as "UnityEngine.UI.LayoutGroup" on UnityEngine.EventSystems.UIBehaviour. LuaBinder calls Register; no other member is called.
/// </summary>
public class UnityEngine_UI_LayoutGroupWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.LayoutGroup", typeof(UnityEngine.UI.LayoutGroup), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.EventSystems.UIBehaviour));
	}
}
