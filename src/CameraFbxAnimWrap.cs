using System;
using LuaInterface;

/// <summary>
/// Lua binding for CameraFbxAnim: registers the class as "CameraFbxAnim" on UnityEngine.MonoBehaviour. LuaBinder calls Register; no other member is called.
/// </summary>
public class CameraFbxAnimWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "CameraFbxAnim", typeof(CameraFbxAnim), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.MonoBehaviour));
	}
}
