using System;
using LuaInterface;

/// <summary>
/// Lua binding for MapPath: registers the class as "MapPath" on UnityEngine.MonoBehaviour. LuaBinder calls Register; no other member is called.
/// </summary>
public class MapPathWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "MapPath", typeof(MapPath), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.MonoBehaviour));
	}
}
