/*
 * Exposes BossRebirthTimeTable to Lua in the same pattern. Register installs GetHpRange, a
 * zero-argument New, GetClassType and the hpRange and time fields, naming TableBase as the base
 * type. Getters and setters find the target at stack slot 1 and raise a Lua error whose text
 * depends on whether that slot holds a plain Lua table. Setters read the new value from slot 3.
 * GetHpRange takes one number after the object and pushes back an int.
 */
using System;
using LuaInterface;

public class BossRebirthTimeTableWrap
{
	static Type classType = typeof(BossRebirthTimeTable);


	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetHpRange", GetHpRange),
			new LuaMethod("New", _CreateBossRebirthTimeTable),
			new LuaMethod("GetClassType",GetClassType),
		};
		LuaField[] fields = new LuaField[]
		{
			new LuaField("hpRange", get_hpRange, set_hpRange),
			new LuaField("time", get_time, set_time),
		};

		LuaScriptMgr.RegisterLib(L, "BossRebirthTimeTable", typeof(BossRebirthTimeTable), regs, fields, typeof(TableBase));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateBossRebirthTimeTable(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Any argument makes New fail; only New() yields a fresh object.
		if (count == 0)
		{
			BossRebirthTimeTable obj = new BossRebirthTimeTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: BossRebirthTimeTable.New");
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
	static int get_hpRange(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		BossRebirthTimeTable self = (BossRebirthTimeTable)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name hpRange");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index hpRange on a nil value");
			}
		}

		// hpRange, a List<int>, is pushed with PushObject, while the int time field is pushed with
		// Push.
		LuaScriptMgr.PushObject(L, self.hpRange);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_time(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		BossRebirthTimeTable self = (BossRebirthTimeTable)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name time");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index time on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.time);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hpRange(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		BossRebirthTimeTable self = (BossRebirthTimeTable)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name hpRange");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index hpRange on a nil value");
			}
		}

		// Slot 3 is converted by GetNetObject against List<int>, the same type the getter hands
		// out.
		self.hpRange = (System.Collections.Generic.List<System.Int32>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<System.Int32>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_time(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		BossRebirthTimeTable self = (BossRebirthTimeTable)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name time");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index time on a nil value");
			}
		}

		// The number is truncated to int, so assigning 12.9 stores 12.
		self.time = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHpRange(IntPtr L)
	{
		// Two stack values are required: the object at slot 1 and a number at slot 2, which is
		// truncated to Int32 before the call, so 4.6 is looked up as 4.
		LuaScriptMgr.CheckArgsCount(L, 2);
		BossRebirthTimeTable obj = (BossRebirthTimeTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "BossRebirthTimeTable");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 o = obj.GetHpRange(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
