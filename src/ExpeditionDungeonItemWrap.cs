/*
 * Exposes ExpeditionDungeonItem to Lua scripts. Register pairs script-visible names with static
 * callbacks in a method table and a field table, then passes both to LuaScriptMgr.RegisterLib
 * under the name ExpeditionDungeonItem. Each callback receives the Lua state, reads its arguments
 * from the Lua stack starting at slot 1, and returns how many values it pushed. The getters and
 * setters follow one pattern: fetch the object in slot 1, raise a Lua error naming the member if
 * it is null, then read or write that single member. The only shared state is the cached class
 * type.
 */
using System;
using LuaInterface;

public class ExpeditionDungeonItemWrap
{
	/// <summary>
	/// Computed once and pushed by GetClassType, so scripts get the Type object without a lookup on
	/// each call.
	/// </summary>
	static System.Type classType = typeof(ExpeditionDungeonItem);

	/// <summary>
	/// Backs the script-side New. It needs exactly two stack values, a type and an id, and returns
	/// one result, the new wrapped object.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateExpeditionDungeonItem(IntPtr L)
	{
		// The top index equals the number of arguments passed, so it is the argument count.
		int count = LuaDLL.lua_gettop(L);

		// Any other count falls through to the error below, including zero arguments or three.
		if (count == 2)
		{
			// Both numbers are read by position and cast to int, so slot 1 must hold the type and
			// slot 2 the id.
			int _type = (int)LuaScriptMgr.GetNumber(L, 1);
			int _id = (int)LuaScriptMgr.GetNumber(L, 2);
			ExpeditionDungeonItem obj = new ExpeditionDungeonItem(_type, _id);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// The message reports the call as ExpeditionDungeonItem.New because that is the name
		// scripts use, not this method's name.
		LuaDLL.luaL_error(L, "invalid arguments to method: ExpeditionDungeonItem.New");
		return 0;
	}

	/// <summary>
	/// Takes no arguments and returns one value, the Type cached in classType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Read-only from Lua: Register gives ID a getter and a null setter, as it also does for IsOpen
	/// and BoxRewards.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ID(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ExpeditionDungeonItem v = (ExpeditionDungeonItem)obj;

		// A null result means slot 1 held nothing that converts to an ExpeditionDungeonItem.
		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// The message depends on what slot 1 holds. A table that is not this object gets an
			// unknown-member message, and anything else, such as nil, gets an index-on-nil
			// message.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
			}
		}

		// One value is pushed, so the callback returns 1.
		LuaScriptMgr.Push(L, v.ID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RestBlood(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ExpeditionDungeonItem v = (ExpeditionDungeonItem)obj;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RestBlood");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RestBlood on a nil value");
			}
		}

		LuaScriptMgr.Push(L, v.RestBlood);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EnemyJson(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ExpeditionDungeonItem v = (ExpeditionDungeonItem)obj;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EnemyJson");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EnemyJson on a nil value");
			}
		}

		// EnemyJson is pushed as a single object, unlike EnemyBloodRatio and BoxRewards, which go
		// through PushArray.
		LuaScriptMgr.PushObject(L, v.EnemyJson);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EnemyBloodRatio(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ExpeditionDungeonItem v = (ExpeditionDungeonItem)obj;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EnemyBloodRatio");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EnemyBloodRatio on a nil value");
			}
		}

		// PushArray is used because the member is an array. Its setter reads it back with
		// GetArrayNumber<int>, so both directions deal in int elements.
		LuaScriptMgr.PushArray(L, v.EnemyBloodRatio);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EnemyInfo(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ExpeditionDungeonItem v = (ExpeditionDungeonItem)obj;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EnemyInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EnemyInfo on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, v.EnemyInfo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsOpen(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ExpeditionDungeonItem v = (ExpeditionDungeonItem)obj;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsOpen");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsOpen on a nil value");
			}
		}

		LuaScriptMgr.Push(L, v.IsOpen);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_State(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ExpeditionDungeonItem v = (ExpeditionDungeonItem)obj;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name State");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index State on a nil value");
			}
		}

		LuaScriptMgr.Push(L, v.State);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BoxRewards(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ExpeditionDungeonItem v = (ExpeditionDungeonItem)obj;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BoxRewards");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BoxRewards on a nil value");
			}
		}

		LuaScriptMgr.PushArray(L, v.BoxRewards);
		return 1;
	}

	/// <summary>
	/// Setters read the new value from slot 3. Slot 1 is the object, and slot 2 is never read here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RestBlood(IntPtr L)
	{
		// The null check mirrors the getters, so a bad target fails with the same messages whether
		// it is read or written.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ExpeditionDungeonItem v = (ExpeditionDungeonItem)obj;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RestBlood");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RestBlood on a nil value");
			}
		}

		// The number is cast to int before storing, as State does at its own setter.
		v.RestBlood = (int)LuaScriptMgr.GetNumber(L, 3);
		// Setters push nothing, so they return 0.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EnemyJson(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ExpeditionDungeonItem v = (ExpeditionDungeonItem)obj;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EnemyJson");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EnemyJson on a nil value");
			}
		}

		// GetNetObject is given the expected type JSONObject, and the result is then cast to it.
		v.EnemyJson = (JSONObject)LuaScriptMgr.GetNetObject(L, 3, typeof(JSONObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EnemyBloodRatio(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ExpeditionDungeonItem v = (ExpeditionDungeonItem)obj;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EnemyBloodRatio");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EnemyBloodRatio on a nil value");
			}
		}

		v.EnemyBloodRatio = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EnemyInfo(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ExpeditionDungeonItem v = (ExpeditionDungeonItem)obj;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EnemyInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EnemyInfo on a nil value");
			}
		}

		// The expected type passed here is ExpeditonEnemyItem, spelled as the member's type is
		// spelled.
		v.EnemyInfo = (ExpeditonEnemyItem)LuaScriptMgr.GetNetObject(L, 3, typeof(ExpeditonEnemyItem));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_State(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ExpeditionDungeonItem v = (ExpeditionDungeonItem)obj;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name State");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index State on a nil value");
			}
		}

		v.State = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		// Only the object itself is expected, so the argument count is checked against 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The type name string ties the self argument to this class, separate from the Type-based
		// lookups used by the setters.
		ExpeditionDungeonItem obj = (ExpeditionDungeonItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "ExpeditionDungeonItem");
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestEnterBattle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ExpeditionDungeonItem obj = (ExpeditionDungeonItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "ExpeditionDungeonItem");
		obj.RequestEnterBattle();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestEndBattle(IntPtr L)
	{
		// Three slots are expected: the object in slot 1, an int in slot 2 and a JSONObject in
		// slot 3.
		LuaScriptMgr.CheckArgsCount(L, 3);
		ExpeditionDungeonItem obj = (ExpeditionDungeonItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "ExpeditionDungeonItem");
		// The order of the reads matches the parameter order of RequestEndBattle, so swapping the
		// slots on the script side would pass the wrong values.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		JSONObject arg1 = (JSONObject)LuaScriptMgr.GetNetObject(L, 3, typeof(JSONObject));
		obj.RequestEndBattle(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Binds every callback in this class to its script-visible name. Methods and fields are passed
	/// as separate arrays.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// New and GetClassType are registered alongside the instance methods Dispose,
		// RequestEnterBattle and RequestEndBattle.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("RequestEnterBattle", RequestEnterBattle),
			new LuaMethod("RequestEndBattle", RequestEndBattle),
			new LuaMethod("New", _CreateExpeditionDungeonItem),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each field pairs a getter with a setter. A null setter, as for ID, IsOpen and
		// BoxRewards, means no setter callback is given for that name.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ID", get_ID, null),
			new LuaField("RestBlood", get_RestBlood, set_RestBlood),
			new LuaField("EnemyJson", get_EnemyJson, set_EnemyJson),
			new LuaField("EnemyBloodRatio", get_EnemyBloodRatio, set_EnemyBloodRatio),
			new LuaField("EnemyInfo", get_EnemyInfo, set_EnemyInfo),
			new LuaField("IsOpen", get_IsOpen, null),
			new LuaField("State", get_State, set_State),
			new LuaField("BoxRewards", get_BoxRewards, null),
		};

		LuaScriptMgr.RegisterLib(L, "ExpeditionDungeonItem", typeof(ExpeditionDungeonItem), regs, fields, typeof(object));
	}
}
