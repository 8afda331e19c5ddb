using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.UI.MaskableGraphic: registers the class as "UnityEngine.UI.MaskableGraphic" on UnityEngine.UI.Graphic. LuaBinder calls Register; no other member is called.
/// </summary>
public class UnityEngine_UI_MaskableGraphicWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.MaskableGraphic", typeof(UnityEngine.UI.MaskableGraphic), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.UI.Graphic));
	}
}
