using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.UI.Button: registers the class as "UnityEngine.UI.Button" on UnityEngine.UI.Selectable. LuaBinder calls Register; no other member is called.
/// </summary>
public class UnityEngine_UI_ButtonWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.Button", typeof(UnityEngine.UI.Button), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.UI.Selectable));
	}
}
