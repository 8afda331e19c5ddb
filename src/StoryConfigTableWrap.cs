/*
 * Exposes StoryConfigTable to Lua as a library named "StoryConfigTable". Register builds a method
 * table (New, GetClassType) and a field table of six read-only getters, then passes both to
 * LuaScriptMgr.RegisterLib with TableBase as the base type. Each callback reads its arguments from
 * the Lua stack L and returns how many values it pushed back. The getters share one pattern: fetch
 * the object at stack slot 1, raise an error if it does not resolve, and otherwise push the
 * requested field.
 */
using System;
using LuaInterface;

public class StoryConfigTableWrap
{
	public static void Register(IntPtr L) 
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateStoryConfigTable),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each field has a getter and a null setter, so Lua can read Param0 to Param5 but has no
		// setter to assign them through.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Param0", get_Param0, null),
			new LuaField("Param1", get_Param1, null),
			new LuaField("Param2", get_Param2, null),
			new LuaField("Param3", get_Param3, null),
			new LuaField("Param4", get_Param4, null),
			new LuaField("Param5", get_Param5, null),
		};

		LuaScriptMgr.RegisterLib(L, "StoryConfigTable", typeof(StoryConfigTable), regs, fields, typeof(TableBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateStoryConfigTable(IntPtr L) 
	{
		// lua_gettop gives the number of arguments on the stack, and New accepts only zero. For
		// example, StoryConfigTable.New() pushes one new object and returns 1, while
		// StoryConfigTable.New(5) reaches the error below.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			StoryConfigTable obj = new StoryConfigTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: StoryConfigTable.New");
		}

		// Reached only if luaL_error returns, and no value has been pushed by then.
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached Type object, so Lua receives typeof(StoryConfigTable) itself rather
		// than an instance.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

    /// <summary>
    /// Static Type read by GetClassType.
    /// </summary>
    static Type classType = typeof(StoryConfigTable);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Param0(IntPtr L) 
	{
		// Slot 1 holds the value the field is read from, which is the receiver of obj.Param0 in
		// Lua.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		StoryConfigTable obj = (StoryConfigTable)o;
		if (obj == null) 
		{
			// The message depends on what was passed. A plain Lua table means the name is not a
			// known member, and anything else is reported as indexing a nil value.
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Param0");
			else
				LuaDLL.luaL_error(L, "attempt to index Param0 on a nil value");
		}
		LuaScriptMgr.Push(L, obj.Param0);
		return 1;
	}

	/// <summary>
	/// get_Param1 through get_Param5 repeat get_Param0 step for step. They differ only in the field
	/// read and the member name in the error text.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Param1(IntPtr L) 
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		StoryConfigTable obj = (StoryConfigTable)o;
		if (obj == null) 
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Param1");
			else
				LuaDLL.luaL_error(L, "attempt to index Param1 on a nil value");
		}
		LuaScriptMgr.Push(L, obj.Param1);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Param2(IntPtr L) 
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		StoryConfigTable obj = (StoryConfigTable)o;
		if (obj == null) 
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Param2");
			else
				LuaDLL.luaL_error(L, "attempt to index Param2 on a nil value");
		}
		LuaScriptMgr.Push(L, obj.Param2);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Param3(IntPtr L) 
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		StoryConfigTable obj = (StoryConfigTable)o;
		if (obj == null) 
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Param3");
			else
				LuaDLL.luaL_error(L, "attempt to index Param3 on a nil value");
		}
		LuaScriptMgr.Push(L, obj.Param3);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Param4(IntPtr L) 
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		StoryConfigTable obj = (StoryConfigTable)o;
		if (obj == null) 
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Param4");
			else
				LuaDLL.luaL_error(L, "attempt to index Param4 on a nil value");
		}
		LuaScriptMgr.Push(L, obj.Param4);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Param5(IntPtr L) 
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		StoryConfigTable obj = (StoryConfigTable)o;
		if (obj == null) 
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Param5");
			else
				LuaDLL.luaL_error(L, "attempt to index Param5 on a nil value");
		}
		// Pushes Param5 with Push, as the other Param getters do, returning one value to Lua.
		LuaScriptMgr.Push(L, obj.Param5);
		return 1;
	}
}
