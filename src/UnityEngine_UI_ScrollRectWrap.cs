using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.UI.ScrollRect: registers the class as "UnityEngine.UI.ScrollRect" on UnityEngine.EventSystems.UIBehaviour. LuaBinder calls Register; no other member is called.
/// </summary>
public class UnityEngine_UI_ScrollRectWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.ScrollRect", typeof(UnityEngine.UI.ScrollRect), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.EventSystems.UIBehaviour));
	}
}
