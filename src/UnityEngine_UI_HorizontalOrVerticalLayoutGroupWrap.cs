using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.UI.HorizontalOrVerticalLayoutGroup: registers the class as "UnityEngine.UI.HorizontalOrVerticalLayoutGroup" on UnityEngine.UI.LayoutGroup. LuaBinder calls Register; no other member is called.
/// </summary>
public class UnityEngine_UI_HorizontalOrVerticalLayoutGroupWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.HorizontalOrVerticalLayoutGroup", typeof(UnityEngine.UI.HorizontalOrVerticalLayoutGroup), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.UI.LayoutGroup));
	}
}
