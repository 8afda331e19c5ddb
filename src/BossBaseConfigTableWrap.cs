/*
 * Binds BossBaseConfigTable to Lua under that name, exposing New, GetClassType and read-write
 * StartTime and EndTime, and passes typeof(TableBase) to RegisterLib alongside the member tables.
 * The accessors take the object from slot 1, raise a Lua error when it is absent, and otherwise
 * move an Int32 value across.
 */
using System;
using LuaInterface;

public class BossBaseConfigTableWrap
{
	public BossBaseConfigTableWrap()
		: base()
	{
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(
			L,
			"BossBaseConfigTable",
			typeof(BossBaseConfigTable),
			new LuaMethod[]
			{
				new LuaMethod("New", _CreateBossBaseConfigTable),
				new LuaMethod("GetClassType", GetClassType),
			},
			new LuaField[]
			{
				new LuaField("StartTime", get_StartTime, set_StartTime),
				new LuaField("EndTime", get_EndTime, set_EndTime),
			},
			typeof(TableBase)
		);
	}

	/// <summary>
	/// New accepts only an empty argument list. When lua_gettop reports 0, a default instance is
	/// pushed with PushObject and one result is returned. Any other count raises an
	/// invalid-arguments error, which does not return, so the final return 0 is not reached after
	/// it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateBossBaseConfigTable(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			BossBaseConfigTable obj = new BossBaseConfigTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: BossBaseConfigTable.New");
		}

		return 0;
	}

	static Type classType = typeof(BossBaseConfigTable);

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// The cast comes before the null check here, which works because casting a null reference to a
	/// reference type gives null. The null branch then raises the same two errors as in
	/// BlackMartetItemWrap.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_StartTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BossBaseConfigTable obj = (BossBaseConfigTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name StartTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index StartTime on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.StartTime);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_EndTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BossBaseConfigTable obj = (BossBaseConfigTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EndTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EndTime on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.EndTime);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_StartTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BossBaseConfigTable obj = (BossBaseConfigTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name StartTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index StartTime on a nil value");
			}
		}

		// The value from slot 3 is cast to Int32 and assigned directly. The object is not written
		// back to slot 1, and 0 results are returned.
		obj.StartTime = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_EndTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BossBaseConfigTable obj = (BossBaseConfigTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EndTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EndTime on a nil value");
			}
		}

		obj.EndTime = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
}
