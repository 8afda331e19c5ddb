/*
 * Exposes StoryScriptConfigTable to Lua under the name "StoryScriptConfigTable". It registers New,
 * GetClassType and a single read-only Scripts field, with TableBase as the base type. Each
 * callback returns its count of pushed values.
 */
using System;
using LuaInterface;

public class StoryScriptConfigTableWrap
{
	public static void Register(IntPtr L) 
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateStoryScriptConfigTable),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("Scripts", get_Scripts, null),
		};

		LuaScriptMgr.RegisterLib(L, "StoryScriptConfigTable", typeof(StoryScriptConfigTable), regs, fields, typeof(TableBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateStoryScriptConfigTable(IntPtr L) 
	{
		int count = LuaDLL.lua_gettop(L);

		// Only a zero-argument New call creates an object, and any argument leads to the error
		// below.
		if (count == 0)
		{
			StoryScriptConfigTable obj = new StoryScriptConfigTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: StoryScriptConfigTable.New");
		}

		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

    static Type classType = typeof(StoryScriptConfigTable);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Scripts(IntPtr L) 
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		StoryScriptConfigTable obj = (StoryScriptConfigTable)o;
		// An unresolved receiver at slot 1 raises an error naming Scripts, and a plain Lua table
		// gets the unknown-member message.
		if (obj == null) 
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Scripts");
			else
				LuaDLL.luaL_error(L, "attempt to index Scripts on a nil value");
		}
		// Scripts is pushed with PushObject, the same call New uses to return its new object,
		// rather than with Push.
		LuaScriptMgr.PushObject(L, obj.Scripts);
		return 1;
	}
}
