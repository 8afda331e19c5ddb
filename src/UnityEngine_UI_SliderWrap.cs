using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.UI.Slider: registers the class as "UnityEngine.UI.Slider" on UnityEngine.UI.Selectable. LuaBinder calls Register; no other member is called.
/// </summary>
public class UnityEngine_UI_SliderWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.Slider", typeof(UnityEngine.UI.Slider), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.UI.Selectable));
	}
}
