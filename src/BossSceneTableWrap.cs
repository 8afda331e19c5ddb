/*
 * Exposes BossSceneTable to Lua. Register installs Dispose, a zero-argument New, GetClassType and
 * five fields, with TableBase as the base type. The getters pick a push call by the field's shape:
 * PushArray for BuffList and BuffDesc, and Push for dungeonId, Description and SkipBattleVipLevel.
 * The setters mirror this with GetArrayObject, GetArrayString, GetNumber and GetString. Every
 * accessor shares the same guard on stack slot 1 and takes its new value from slot 3. Dispose
 * forwards to the object's own Dispose and pushes nothing.
 */
using System;
using LuaInterface;

public class BossSceneTableWrap
{
	/// <summary>
	/// Pushed unchanged by GetClassType, so scripts receive the same Type instance on each call.
	/// </summary>
	static Type classType = typeof(BossSceneTable);


	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("New", _CreateBossSceneTable),
			new LuaMethod("GetClassType",GetClassType),
		};
		LuaField[] fields = new LuaField[]
		{
			new LuaField("BuffList", get_BuffList, set_BuffList),
			new LuaField("BuffDesc", get_BuffDesc, set_BuffDesc),
			new LuaField("dungeonId", get_dungeonId, set_dungeonId),
			new LuaField("Description", get_Description, set_Description),
			new LuaField("SkipBattleVipLevel", get_SkipBattleVipLevel, set_SkipBattleVipLevel),
		};

		LuaScriptMgr.RegisterLib(L, "BossSceneTable", typeof(BossSceneTable), regs, fields, typeof(TableBase));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateBossSceneTable(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Passing any argument to New raises an error; New() is the only accepted form.
		if (count == 0)
		{
			BossSceneTable obj = new BossSceneTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: BossSceneTable.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}


	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuffList(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		BossSceneTable self = (BossSceneTable)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A plain Lua table at slot 1 means the member was looked up on a value that is not a
			// wrapped object, and it is reported as unknown; nil or another type gets the
			// nil-index message instead.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BuffList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BuffList on a nil value");
			}
		}

		// BuffList holds arrays of ints, one inner array per entry, and is handed to Lua through
		// PushArray.
		LuaScriptMgr.PushArray(L, self.BuffList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuffDesc(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		BossSceneTable self = (BossSceneTable)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BuffDesc");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BuffDesc on a nil value");
			}
		}

		LuaScriptMgr.PushArray(L, self.BuffDesc);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dungeonId(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		BossSceneTable self = (BossSceneTable)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name dungeonId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index dungeonId on a nil value");
			}
		}

		// dungeonId is an int and goes to Lua as a number.
		LuaScriptMgr.Push(L, self.dungeonId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Description(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		BossSceneTable self = (BossSceneTable)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Description");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Description on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.Description);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SkipBattleVipLevel(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		BossSceneTable self = (BossSceneTable)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SkipBattleVipLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SkipBattleVipLevel on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.SkipBattleVipLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BuffList(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		BossSceneTable self = (BossSceneTable)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BuffList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BuffList on a nil value");
			}
		}

		// GetArrayObject<Int32[]> reads slot 3 as an array whose elements are themselves int
		// arrays, which matches the nested shape the getter pushes.
		self.BuffList = LuaScriptMgr.GetArrayObject<System.Int32[]>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BuffDesc(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		BossSceneTable self = (BossSceneTable)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BuffDesc");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BuffDesc on a nil value");
			}
		}

		// Each element of the array at slot 3 is taken as a string.
		self.BuffDesc = LuaScriptMgr.GetArrayString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dungeonId(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		BossSceneTable self = (BossSceneTable)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name dungeonId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index dungeonId on a nil value");
			}
		}

		// Fractional numbers are truncated, so 4.8 stores 4.
		self.dungeonId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Description(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		BossSceneTable self = (BossSceneTable)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Description");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Description on a nil value");
			}
		}

		// Description is read from slot 3 as a Lua string.
		self.Description = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SkipBattleVipLevel(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		BossSceneTable self = (BossSceneTable)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SkipBattleVipLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SkipBattleVipLevel on a nil value");
			}
		}

		// The same truncation as in set_dungeonId applies, so a script that sets 3.5 stores 3.
		self.SkipBattleVipLevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		// Only the object itself may be passed, so calling obj:Dispose() with extra arguments
		// fails the count check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		BossSceneTable obj = (BossSceneTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "BossSceneTable");
		// Nothing is pushed back, which is why the method returns zero.
		obj.Dispose();
		return 0;
	}
}
