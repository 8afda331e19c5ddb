/*
 * Exposes RankNpcHeroTable to Lua under the same name, with TableBase passed as its base type. The
 * exposed API is a zero-argument New, GetClassType, getters for data and Count, and a GetItem
 * method. The getters read the receiver from stack slot 1 and push one value. GetItem expects the
 * receiver plus one number and returns the int that the table's own GetItem gives for it.
 */
using System;
using LuaInterface;

public class RankNpcHeroTableWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			
			new LuaMethod("GetItem", GetItem),
			new LuaMethod("New", _CreateRankNpcHeroTable),
			new LuaMethod("GetClassType", GetClassType),
			
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("data", get_data, null),
			new LuaField("Count", get_Count, null),
		};

		LuaScriptMgr.RegisterLib(L, "RankNpcHeroTable", typeof(RankNpcHeroTable), regs, fields, typeof(TableBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateRankNpcHeroTable(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			RankNpcHeroTable obj = new RankNpcHeroTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: RankNpcHeroTable.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	static Type classType = typeof(RankNpcHeroTable);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_data(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		RankNpcHeroTable o = (RankNpcHeroTable)obj;
		
		if(o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name data");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index data on a nil value");
			}
		}
		
		// data is pushed with PushObject, the same call New uses for a fresh table, rather than
		// with Push as Count is.
		LuaScriptMgr.PushObject(L, o.data);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Count(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		RankNpcHeroTable o = (RankNpcHeroTable)obj;
		
		if(o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Count");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Count on a nil value");
			}
		}
		
		LuaScriptMgr.Push(L, o.Count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetItem(IntPtr L)
	{
		// Method-call syntax, table:GetItem(i), supplies two stack values, the receiver and i; any
		// other count fails this check.
		LuaScriptMgr.CheckArgsCount(L, 2);
		RankNpcHeroTable obj = (RankNpcHeroTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "RankNpcHeroTable");
		// The cast truncates toward zero, so 3.9 becomes 3 and -1.5 becomes -1 before it reaches
		// GetItem.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetItem(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
