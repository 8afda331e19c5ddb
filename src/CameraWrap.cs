using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.Camera: registers the class as "Camera" on UnityEngine.Behaviour. LuaBinder calls Register; no other member is called.
/// </summary>
public class CameraWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "Camera", typeof(UnityEngine.Camera), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.Behaviour));
	}
}
