using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.UI.InputField: registers the class as "UnityEngine.UI.InputField" on UnityEngine.UI.Selectable. LuaBinder calls Register; no other member is called.
/// </summary>
public class UnityEngine_UI_InputFieldWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.InputField", typeof(UnityEngine.UI.InputField), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.UI.Selectable));
	}
}
