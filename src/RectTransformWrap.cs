using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.RectTransform: registers the class as "RectTransform" on UnityEngine.Transform. LuaBinder calls Register; no other member is called.
/// </summary>
public class RectTransformWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "RectTransform", typeof(UnityEngine.RectTransform), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.Transform));
	}
}
