/*
 * Exposes BattleResultData to Lua scripts. Register hands a method table and a property table to
 * LuaScriptMgr.RegisterLib under the name "BattleResultData", and each entry points at one static
 * callback here. Every callback reads its inputs from the Lua stack L, works on the
 * BattleResultData at stack slot 1, and returns how many values it pushed back. Getters and
 * setters share one guard that turns a missing object into a Lua error. Integer fields travel as
 * Lua numbers cast to int, and the four collection fields are read-only from Lua.
 */
using System;
using LuaInterface;

public class BattleResultDataWrap
{
	/// <summary>
	/// Lua code can reach these members only after Register has run on that state. The strings are
	/// the names scripts use, so renaming one changes what scripts must call.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("Clean", Clean),
			new LuaMethod("UpdateResult", UpdateResult),
			new LuaMethod("New", _CreateBattleResultData),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each LuaField pairs a getter with a setter. The four collection fields pass null as the
		// setter, so Lua can read those members but has no write callback for them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("PreExp", get_PreExp, set_PreExp),
			new LuaField("DeltaExp", get_DeltaExp, set_DeltaExp),
			new LuaField("DeltaGolds", get_DeltaGolds, set_DeltaGolds),
			new LuaField("DeltaShipFame", get_DeltaShipFame, set_DeltaShipFame),
			new LuaField("DeltaLevel", get_DeltaLevel, set_DeltaLevel),
			new LuaField("CurrentLevel", get_CurrentLevel, set_CurrentLevel),
			new LuaField("Star", get_Star, set_Star),
			new LuaField("Rewards", get_Rewards, null),
			new LuaField("GalaDropRewards", get_GalaDropRewards, null),
			new LuaField("ExtraRewards", get_ExtraRewards, null),
			new LuaField("FellowExps", get_FellowExps, null),
		};

		// The final typeof(object) argument is passed as the base type for the registered library.
		LuaScriptMgr.RegisterLib(L, "BattleResultData", typeof(BattleResultData), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateBattleResultData(IntPtr L)
	{
		if (LuaDLL.lua_gettop(L) == 0)
		{
			BattleResultData obj = new BattleResultData();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		// This is reached for any nonzero argument count; the return 0 that follows only matters
		// if control comes back from the error call.
		LuaDLL.luaL_error(L, "invalid arguments to method: BattleResultData.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PreExp(IntPtr L)
	{
		// Slot 1 holds the receiver that Lua indexed. The key sits in slot 2 and is never read,
		// since each getter serves one fixed member.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleResultData obj = (BattleResultData)o;

		// A null here is reported two ways: if slot 1 is a Lua table, the member is called
		// unknown, and for any other Lua type the message reports indexing a nil value. luaL_error
		// raises a Lua error rather than returning normally.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PreExp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PreExp on a nil value");
			}
		}

		// Returning 1 tells Lua that exactly one value, the field's current value, was pushed.
		LuaScriptMgr.Push(L, obj.PreExp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DeltaExp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleResultData obj = (BattleResultData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DeltaExp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DeltaExp on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.DeltaExp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DeltaGolds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleResultData obj = (BattleResultData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DeltaGolds");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DeltaGolds on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.DeltaGolds);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DeltaShipFame(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleResultData obj = (BattleResultData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DeltaShipFame");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DeltaShipFame on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.DeltaShipFame);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DeltaLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleResultData obj = (BattleResultData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DeltaLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DeltaLevel on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.DeltaLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleResultData obj = (BattleResultData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrentLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentLevel on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CurrentLevel);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Star(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleResultData obj = (BattleResultData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Star");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Star on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Star);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Rewards(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleResultData obj = (BattleResultData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Rewards");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Rewards on a nil value");
			}
		}

		// Collection members go through PushObject rather than the Push used for the numeric
		// fields above.
		LuaScriptMgr.PushObject(L, obj.Rewards);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GalaDropRewards(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleResultData obj = (BattleResultData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GalaDropRewards");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GalaDropRewards on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.GalaDropRewards);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ExtraRewards(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleResultData obj = (BattleResultData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ExtraRewards");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ExtraRewards on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.ExtraRewards);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FellowExps(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleResultData obj = (BattleResultData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FellowExps");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FellowExps on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.FellowExps);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PreExp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleResultData obj = (BattleResultData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PreExp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PreExp on a nil value");
			}
		}

		// For an assignment, Lua passes the object, the key and the new value, so the value is
		// read from slot 3. The cast to int drops any fraction toward zero, so 2.9 is stored as 2
		// and -1.5 as -1. Returning 0 means nothing is pushed back.
		obj.PreExp = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DeltaExp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleResultData obj = (BattleResultData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DeltaExp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DeltaExp on a nil value");
			}
		}

		obj.DeltaExp = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DeltaGolds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleResultData obj = (BattleResultData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DeltaGolds");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DeltaGolds on a nil value");
			}
		}

		obj.DeltaGolds = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DeltaShipFame(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleResultData obj = (BattleResultData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DeltaShipFame");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DeltaShipFame on a nil value");
			}
		}

		obj.DeltaShipFame = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DeltaLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleResultData obj = (BattleResultData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DeltaLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DeltaLevel on a nil value");
			}
		}

		obj.DeltaLevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CurrentLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleResultData obj = (BattleResultData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrentLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentLevel on a nil value");
			}
		}

		obj.CurrentLevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Star(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleResultData obj = (BattleResultData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Star");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Star on a nil value");
			}
		}

		// Star follows the same truncation, so a script that assigns either 3.0 or 3.7 stores 3.
		obj.Star = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		// Exactly one argument is expected here: the receiver, which method-call syntax in Lua
		// places in slot 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The receiver is fetched with GetNetObjectSelf by type name, unlike the GetLuaObject path
		// that the field accessors use.
		BattleResultData obj = (BattleResultData)LuaScriptMgr.GetNetObjectSelf(L, 1, "BattleResultData");
		obj.Dispose();
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clean(IntPtr L)
	{
		// Clean takes the same single-argument form as Dispose; only the method called on the
		// object differs.
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleResultData obj = (BattleResultData)LuaScriptMgr.GetNetObjectSelf(L, 1, "BattleResultData");
		obj.Clean();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateResult(IntPtr L)
	{
		// There are eleven slots: the receiver in slot 1, then the ten UpdateResult parameters in
		// slots 2 through 11, read in that order. So arg0 comes from slot 2 and arg9 from slot 11.
		LuaScriptMgr.CheckArgsCount(L, 11);
		BattleResultData obj = (BattleResultData)LuaScriptMgr.GetNetObjectSelf(L, 1, "BattleResultData");
		DungeonItem arg0 = (DungeonItem)LuaScriptMgr.GetNetObject(L, 2, typeof(DungeonItem));
		// Number slots 3 to 6 and slot 9 are cast to int with the same truncation as the setters,
		// so 12.8 arrives as 12.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		int arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
		// Slots 7, 10 and 11 are read as ProtoItemInfo arrays and slot 8 as a ProtoFellowInfo
		// array. The slot order must match the UpdateResult parameter list, because the three item
		// arrays share a type and the compiler would not catch a swap.
		ProtoItemInfo[] arg5 = LuaScriptMgr.GetArrayObject<ProtoItemInfo>(L, 7);
		ProtoFellowInfo[] arg6 = LuaScriptMgr.GetArrayObject<ProtoFellowInfo>(L, 8);
		int arg7 = (int)LuaScriptMgr.GetNumber(L, 9);
		ProtoItemInfo[] arg8 = LuaScriptMgr.GetArrayObject<ProtoItemInfo>(L, 10);
		ProtoItemInfo[] arg9 = LuaScriptMgr.GetArrayObject<ProtoItemInfo>(L, 11);
		obj.UpdateResult(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9);
		// Returns 0 because this call pushes no results onto the stack.
		return 0;
	}

	/// <summary>
	/// Set once for the type and returned by GetClassType.
	/// </summary>
	static Type classType = typeof(BattleResultData);
}
