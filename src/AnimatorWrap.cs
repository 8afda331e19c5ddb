using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.Animator: registers the class as "Animator" on UnityEngine.Behaviour. LuaBinder calls Register; no other member is called.
/// </summary>
public class AnimatorWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "Animator", typeof(UnityEngine.Animator), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.Behaviour));
	}
}
