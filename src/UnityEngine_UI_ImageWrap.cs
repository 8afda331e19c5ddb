using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.UI.Image: registers the class as "UnityEngine.UI.Image" on UnityEngine.UI.MaskableGraphic. LuaBinder calls Register; no other member is called.
/// </summary>
public class UnityEngine_UI_ImageWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.Image", typeof(UnityEngine.UI.Image), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.UI.MaskableGraphic));
	}
}
