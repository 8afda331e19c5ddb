using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.UI.Toggle: registers the class as "UnityEngine.UI.Toggle" on UnityEngine.UI.Selectable. LuaBinder calls Register; no other member is called.
/// </summary>
public class UnityEngine_UI_ToggleWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.Toggle", typeof(UnityEngine.UI.Toggle), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.UI.Selectable));
	}
}
