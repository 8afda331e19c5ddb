using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.AnimationClip: registers the class as "AnimationClip" on UnityEngine.Motion. LuaBinder calls Register; no other member is called.
/// </summary>
public class AnimationClipWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "AnimationClip", typeof(UnityEngine.AnimationClip), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.Motion));
	}
}
