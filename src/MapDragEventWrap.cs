/*
 * Exposes MapDragEvent to Lua with only a constructor and GetClassType, registered with CoreEvent
 * as the parent type and with no properties of its own. New takes exactly one argument, which must
 * convert to PointerEventData, and pushes the event built from it.
 */
using System;
using LuaInterface;
using UnityEngine.EventSystems;

public class MapDragEventWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateMapDragEvent),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "MapDragEvent", typeof(MapDragEvent), regs, fields, typeof(CoreEvent));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateMapDragEvent(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Any argument count except one, including zero, raises the invalid-arguments error.
		if (count == 1)
		{
			PointerEventData pointerEventData = (PointerEventData)LuaScriptMgr.GetNetObject(L, 1, typeof(PointerEventData));
			MapDragEvent obj = new MapDragEvent(pointerEventData);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: MapDragEvent.New");
			return 0;
		}
	}

	private static Type classType = typeof(MapDragEvent);
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
