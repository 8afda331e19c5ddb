using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.UI.CanvasScaler: registers the class as "UnityEngine.UI.CanvasScaler" on UnityEngine.EventSystems.UIBehaviour. LuaBinder calls Register; no other member is called.
/// </summary>
public class UnityEngine_UI_CanvasScalerWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.CanvasScaler", typeof(UnityEngine.UI.CanvasScaler), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.EventSystems.UIBehaviour));
	}
}
