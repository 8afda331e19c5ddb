using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.UI.Text: registers the class as "UnityEngine.UI.Text" on UnityEngine.UI.MaskableGraphic. LuaBinder calls Register; no other member is called.
/// </summary>
public class UnityEngine_UI_TextWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.Text", typeof(UnityEngine.UI.Text), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.UI.MaskableGraphic));
	}
}
