using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.Animation: registers the class as "Animation" on UnityEngine.Behaviour. LuaBinder calls Register; no other member is called.
/// </summary>
public class AnimationWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "Animation", typeof(UnityEngine.Animation), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.Behaviour));
	}
}
