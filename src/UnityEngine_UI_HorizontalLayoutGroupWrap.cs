using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.UI.HorizontalLayoutGroup: registers the class as "UnityEngine.UI.HorizontalLayoutGroup" on UnityEngine.UI.HorizontalOrVerticalLayoutGroup. LuaBinder calls Register; no other member is called.
/// </summary>
public class UnityEngine_UI_HorizontalLayoutGroupWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.HorizontalLayoutGroup", typeof(UnityEngine.UI.HorizontalLayoutGroup), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.UI.HorizontalOrVerticalLayoutGroup));
	}
}
