using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.UI.Graphic: registers the class as "UnityEngine.UI.Graphic" on UnityEngine.EventSystems.UIBehaviour. LuaBinder calls Register; no other member is called.
/// </summary>
public class UnityEngine_UI_GraphicWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.Graphic", typeof(UnityEngine.UI.Graphic), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.EventSystems.UIBehaviour));
	}
}
