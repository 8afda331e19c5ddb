using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.Motion: registers the class as "Motion" on UnityEngine.Object. LuaBinder calls Register; no other member is called.
/// </summary>
public class MotionWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "Motion", typeof(UnityEngine.Motion), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.Object));
	}
}
