using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.UI.Mask: registers the class as "UnityEngine.UI.Mask" on UnityEngine.EventSystems.UIBehaviour. LuaBinder calls Register; no other member is called.
/// </summary>
public class UnityEngine_UI_MaskWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.Mask", typeof(UnityEngine.UI.Mask), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.EventSystems.UIBehaviour));
	}
}
