using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.UI.RawImage: registers the class as "UnityEngine.UI.RawImage" on UnityEngine.UI.MaskableGraphic. LuaBinder calls Register; no other member is called.
/// </summary>
public class UnityEngine_UI_RawImageWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.RawImage", typeof(UnityEngine.UI.RawImage), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.UI.MaskableGraphic));
	}
}
