/*
 * Exposes MapElementEvent to Lua, registered with CoreEvent as the parent type and with no
 * properties. New takes exactly one number, truncated to an int type, and pushes the event it
 * builds; GetClassType pushes the cached Type.
 */
using System;
using LuaInterface;

public class MapElementEventWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateMapElementEvent),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "MapElementEvent", typeof(MapElementEvent), regs, fields, typeof(CoreEvent));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateMapElementEvent(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			// The cast truncates, so MapElementEvent.New(2.9) builds MapElementEvent(2).
			int type = (int)LuaScriptMgr.GetNumber(L, 1);
			MapElementEvent obj = new MapElementEvent(type);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: MapElementEvent.New");
			return 0;
		}
	}

	private static Type classType = typeof(MapElementEvent);
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
