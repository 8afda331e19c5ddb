using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.UI.GridLayoutGroup: registers the class as "UnityEngine.UI.GridLayoutGroup" on UnityEngine.UI.LayoutGroup. LuaBinder calls Register; no other member is called.
/// </summary>
public class UnityEngine_UI_GridLayoutGroupWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.GridLayoutGroup", typeof(UnityEngine.UI.GridLayoutGroup), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.UI.LayoutGroup));
	}
}
