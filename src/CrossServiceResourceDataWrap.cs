/*
 * Exposes the CrossServiceResourceData class to Lua scripts by registering a Lua library of static
 * callback functions that each unpack arguments from the Lua stack, call into the C# object and
 * push any result back. Register is the entry point: it pairs every Lua-visible method name and
 * field name with one of the callbacks below and hands both tables to LuaScriptMgr.RegisterLib.
 * Instance callbacks all find the target object at stack slot 1. Field setters read the new value
 * from slot 3. Method wrappers first check the exact argument count, with the object itself
 * counted as one argument. The only state shared between callbacks is the static classType, which
 * GetClassType pushes.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds only static members; nothing here keeps per-object state, so every call works on whichever
/// CrossServiceResourceData instance Lua passes in slot 1, or on the class's static fields.
/// </summary>
public class CrossServiceResourceDataWrap
{
	/// <summary>
	/// Must run once for a given Lua state before scripts can use the name
	/// CrossServiceResourceData; until then none of the callbacks below are reachable from Lua.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// The string in each entry is the name Lua code calls, so renaming a string changes the
		// script-facing API even though the C# method behind it stays the same; note that Lua's
		// "New" is bound to _CreateCrossServiceResourceData.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("AddResourceShip", AddResourceShip),
			new LuaMethod("SortResourceShipLit", SortResourceShipLit),
			new LuaMethod("GetResourceShip", GetResourceShip),
			new LuaMethod("GetPortItem", GetPortItem),
			new LuaMethod("GetCurrentProfit", GetCurrentProfit),
			new LuaMethod("GetEnemyCurrentProfit", GetEnemyCurrentProfit),
			new LuaMethod("RequestGetMyFreightInfo", RequestGetMyFreightInfo),
			new LuaMethod("RequestEnterBattle", RequestEnterBattle),
			new LuaMethod("RequestEndBattle", RequestEndBattle),
			new LuaMethod("RequestGetSeaInfo", RequestGetSeaInfo),
			new LuaMethod("RequestGoSailing", RequestGoSailing),
			new LuaMethod("RequestGetShipInfo", RequestGetShipInfo),
			new LuaMethod("RequestSpeedUp", RequestSpeedUp),
			new LuaMethod("RequestGetReportInfo", RequestGetReportInfo),
			new LuaMethod("RequestGetReward", RequestGetReward),
			new LuaMethod("RequestGetSailingRankList", RequestGetSailingRankList),
			new LuaMethod("OnRequestGetSailingRankListInfo", OnRequestGetSailingRankListInfo),
			new LuaMethod("RequestGetTopScoreRankInfo", RequestGetTopScoreRankInfo),
			new LuaMethod("OnGetTopScoreRankInfo", OnGetTopScoreRankInfo),
			new LuaMethod("RequestBuyRobNum", RequestBuyRobNum),
			new LuaMethod("New", _CreateCrossServiceResourceData),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a Lua field name with a getter and an optional setter; entries whose
		// setter is null, such as Ports, ReportList and HighestScore, have no write path through
		// this class, so adding Lua write access means writing a set_ callback and naming it here.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("RESOURCE_SCENE_COUNT", get_RESOURCE_SCENE_COUNT, set_RESOURCE_SCENE_COUNT),
			new LuaField("RESOURCE_SHIP_CAN_BE_ROBBED_NUM", get_RESOURCE_SHIP_CAN_BE_ROBBED_NUM, set_RESOURCE_SHIP_CAN_BE_ROBBED_NUM),
			new LuaField("RESOURCE_ROB_SCALE", get_RESOURCE_ROB_SCALE, set_RESOURCE_ROB_SCALE),
			new LuaField("RESOURCE_ROB_FREE_TIME", get_RESOURCE_ROB_FREE_TIME, set_RESOURCE_ROB_FREE_TIME),
			new LuaField("RESOURCE_ROB_ACCELERATE_MINUTE", get_RESOURCE_ROB_ACCELERATE_MINUTE, set_RESOURCE_ROB_ACCELERATE_MINUTE),
			new LuaField("Ports", get_Ports, null),
			new LuaField("ReportList", get_ReportList, null),
			new LuaField("UseShipIDs", get_UseShipIDs, null),
			new LuaField("FreightGetRewardStr", get_FreightGetRewardStr, set_FreightGetRewardStr),
			new LuaField("IsDouble", get_IsDouble, set_IsDouble),
			new LuaField("IsSkipBattle", get_IsSkipBattle, set_IsSkipBattle),
			new LuaField("ResourceShipList", get_ResourceShipList, null),
			new LuaField("EnemyShipList", get_EnemyShipList, null),
			new LuaField("RankInfoList", get_RankInfoList, null),
			new LuaField("SailingTopRankInfo", get_SailingTopRankInfo, null),
			new LuaField("IsRevenge", get_IsRevenge, set_IsRevenge),
			new LuaField("IsSeeMe", get_IsSeeMe, set_IsSeeMe),
			new LuaField("CurrentDifficulty", get_CurrentDifficulty, set_CurrentDifficulty),
			new LuaField("CurrentShip", get_CurrentShip, set_CurrentShip),
			new LuaField("EnemyShip", get_EnemyShip, set_EnemyShip),
			new LuaField("AccelerateNumber", get_AccelerateNumber, set_AccelerateNumber),
			new LuaField("HighestScore", get_HighestScore, null),
			new LuaField("CurrentSelfRank", get_CurrentSelfRank, null),
			new LuaField("CurrentScore", get_CurrentScore, null),
			new LuaField("BuyRobNumber", get_BuyRobNumber, null),
			new LuaField("RestRobNumber", get_RestRobNumber, null),
			new LuaField("IsSailing", get_IsSailing, set_IsSailing),
			new LuaField("CurrentPort", get_CurrentPort, null),
		};

		// Passes the method table, the field table, the C# type and object as the base type,
		// registering everything under the global library name CrossServiceResourceData.
		LuaScriptMgr.RegisterLib(L, "CrossServiceResourceData", typeof(CrossServiceResourceData), regs, fields, typeof(object));
	}

	/// <summary>
	/// Backs Lua's CrossServiceResourceData.New and accepts only the parameterless form.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCrossServiceResourceData(IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, which for a plain New() call is 0.
		int count = LuaDLL.lua_gettop(L);

		// Any argument at all, for example New(1), skips the construction branch and raises the
		// error instead, so passing constructor arguments from Lua is never supported here.
		if (count == 0)
		{
			CrossServiceResourceData obj = new CrossServiceResourceData();
			// The new instance is pushed as userdata and the 1 returned tells Lua that one result
			// is on the stack.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error carrying this message; the following return 0 reports
			// no results.
			LuaDLL.luaL_error(L, "invalid arguments to method: CrossServiceResourceData.New");
			return 0;
		}
	}

	/// <summary>
	/// Returns the C# Type object for CrossServiceResourceData to Lua, read from the static
	/// classType field at the end of the class.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Static-field getters like this one ignore the stack entirely because no instance is needed;
	/// the value comes straight from the class.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RESOURCE_SCENE_COUNT(IntPtr L)
	{
		// Push converts the int to a Lua number.
		LuaScriptMgr.Push(L, CrossServiceResourceData.RESOURCE_SCENE_COUNT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RESOURCE_SHIP_CAN_BE_ROBBED_NUM(IntPtr L)
	{
		LuaScriptMgr.Push(L, CrossServiceResourceData.RESOURCE_SHIP_CAN_BE_ROBBED_NUM);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RESOURCE_ROB_SCALE(IntPtr L)
	{
		LuaScriptMgr.Push(L, CrossServiceResourceData.RESOURCE_ROB_SCALE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RESOURCE_ROB_FREE_TIME(IntPtr L)
	{
		LuaScriptMgr.Push(L, CrossServiceResourceData.RESOURCE_ROB_FREE_TIME);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RESOURCE_ROB_ACCELERATE_MINUTE(IntPtr L)
	{
		LuaScriptMgr.Push(L, CrossServiceResourceData.RESOURCE_ROB_ACCELERATE_MINUTE);
		return 1;
	}

	/// <summary>
	/// Instance getters in this class follow one pattern: fetch the object from slot 1, report an
	/// error if it is missing, then push one field value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Ports(IntPtr L)
	{
		// Slot 1 holds whatever stood before the dot or colon in the Lua expression; GetLuaObject
		// yields null when that is not a C# object.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// A null reference passes through this cast unchanged, so the null check below still
		// works; an object of some other C# type would throw InvalidCastException here instead.
		CrossServiceResourceData obj = (CrossServiceResourceData)o;

		if (obj == null)
		{
			// The Lua type of slot 1 only selects the wording of the error message.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table in slot 1, such as the library table itself in
			// CrossServiceResourceData.Ports, means the field was read without an instance, hence
			// the unknown-member message.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Ports");
			}
			else
			{
				// Any other non-object value, nil included, gets the nil-index message.
				LuaDLL.luaL_error(L, "attempt to index Ports on a nil value");
			}
		}

		// Ports is pushed with PushArray, unlike the list fields below which use PushObject, so
		// Lua receives it through the array conversion path rather than as a single object.
		LuaScriptMgr.PushArray(L, obj.Ports);
		return 1;
	}

	/// <summary>
	/// Reads ReportList from the instance; same error handling as get_Ports.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ReportList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ReportList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ReportList on a nil value");
			}
		}

		// PushObject hands Lua the list object itself as userdata.
		LuaScriptMgr.PushObject(L, obj.ReportList);
		return 1;
	}

	/// <summary>
	/// Reads UseShipIDs from the instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UseShipIDs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UseShipIDs");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UseShipIDs on a nil value");
			}
		}

		// Pushed as one object, so Lua code works with the C# collection through its own members.
		LuaScriptMgr.PushObject(L, obj.UseShipIDs);
		return 1;
	}

	/// <summary>
	/// Reads FreightGetRewardStr; there is a matching setter further down.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FreightGetRewardStr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FreightGetRewardStr");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FreightGetRewardStr on a nil value");
			}
		}

		// Push converts the C# string to a Lua string.
		LuaScriptMgr.Push(L, obj.FreightGetRewardStr);
		return 1;
	}

	/// <summary>
	/// Reads the IsDouble flag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsDouble(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsDouble");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsDouble on a nil value");
			}
		}

		// A C# bool becomes a Lua boolean.
		LuaScriptMgr.Push(L, obj.IsDouble);
		return 1;
	}

	/// <summary>
	/// Reads the IsSkipBattle flag, which Lua can also write through set_IsSkipBattle.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsSkipBattle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsSkipBattle");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsSkipBattle on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsSkipBattle);
		return 1;
	}

	/// <summary>
	/// Reads ResourceShipList; it is registered with no setter, so Lua cannot replace the list
	/// through this wrapper.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResourceShipList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ResourceShipList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ResourceShipList on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.ResourceShipList);
		return 1;
	}

	/// <summary>
	/// Reads EnemyShipList, which is likewise registered without a setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EnemyShipList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EnemyShipList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EnemyShipList on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.EnemyShipList);
		return 1;
	}

	/// <summary>
	/// Reads RankInfoList, registered without a setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RankInfoList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RankInfoList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RankInfoList on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.RankInfoList);
		return 1;
	}

	/// <summary>
	/// Reads SailingTopRankInfo, registered without a setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SailingTopRankInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SailingTopRankInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SailingTopRankInfo on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.SailingTopRankInfo);
		return 1;
	}

	/// <summary>
	/// Reads the IsRevenge flag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsRevenge(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsRevenge");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsRevenge on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsRevenge);
		return 1;
	}

	/// <summary>
	/// Reads the IsSeeMe flag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsSeeMe(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsSeeMe");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsSeeMe on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsSeeMe);
		return 1;
	}

	/// <summary>
	/// Reads CurrentDifficulty, whose setter below expects a ResourceDifficultyItem.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentDifficulty(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrentDifficulty");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentDifficulty on a nil value");
			}
		}

		// Pushed with PushObject, so Lua gets the C# object rather than a copy of its values as a
		// table.
		LuaScriptMgr.PushObject(L, obj.CurrentDifficulty);
		return 1;
	}

	/// <summary>
	/// Reads CurrentShip; set_CurrentShip stores a ResourceShipItem into the same field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentShip(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrentShip");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentShip on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.CurrentShip);
		return 1;
	}

	/// <summary>
	/// Reads EnemyShip, the other ResourceShipItem field with a setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EnemyShip(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EnemyShip");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EnemyShip on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.EnemyShip);
		return 1;
	}

	/// <summary>
	/// Reads AccelerateNumber as a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AccelerateNumber(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AccelerateNumber");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AccelerateNumber on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AccelerateNumber);
		return 1;
	}

	/// <summary>
	/// Reads HighestScore; registered without a setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HighestScore(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HighestScore");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HighestScore on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.HighestScore);
		return 1;
	}

	/// <summary>
	/// Reads CurrentSelfRank; registered without a setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentSelfRank(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrentSelfRank");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentSelfRank on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CurrentSelfRank);
		return 1;
	}

	/// <summary>
	/// Reads CurrentScore; registered without a setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentScore(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrentScore");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentScore on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CurrentScore);
		return 1;
	}

	/// <summary>
	/// Reads BuyRobNumber; registered without a setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuyRobNumber(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BuyRobNumber");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BuyRobNumber on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.BuyRobNumber);
		return 1;
	}

	/// <summary>
	/// Reads RestRobNumber; registered without a setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RestRobNumber(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RestRobNumber");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RestRobNumber on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.RestRobNumber);
		return 1;
	}

	/// <summary>
	/// Reads IsSailing; set_IsSailing below writes it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsSailing(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsSailing");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsSailing on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsSailing);
		return 1;
	}

	/// <summary>
	/// Reads CurrentPort; registered without a setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentPort(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrentPort");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentPort on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.CurrentPort);
		return 1;
	}

	/// <summary>
	/// Static-field setters write the class's static field directly, so a change made from Lua is
	/// seen by every instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RESOURCE_SCENE_COUNT(IntPtr L)
	{
		// The assigned value sits at stack slot 3, after the target at slot 1 and the field name
		// at slot 2, following the Lua __newindex argument layout; the (int) cast truncates toward
		// zero, so 3.9 is stored as 3 and -2.5 as -2.
		CrossServiceResourceData.RESOURCE_SCENE_COUNT = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RESOURCE_SHIP_CAN_BE_ROBBED_NUM(IntPtr L)
	{
		// Same slot-3 read and truncating cast as set_RESOURCE_SCENE_COUNT.
		CrossServiceResourceData.RESOURCE_SHIP_CAN_BE_ROBBED_NUM = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RESOURCE_ROB_SCALE(IntPtr L)
	{
		// Same truncation applies: a Lua value of 1.5 is stored as 1.
		CrossServiceResourceData.RESOURCE_ROB_SCALE = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RESOURCE_ROB_FREE_TIME(IntPtr L)
	{
		// Reads slot 3 and truncates to int like the other static setters.
		CrossServiceResourceData.RESOURCE_ROB_FREE_TIME = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RESOURCE_ROB_ACCELERATE_MINUTE(IntPtr L)
	{
		// Reads slot 3 and truncates to int like the other static setters.
		CrossServiceResourceData.RESOURCE_ROB_ACCELERATE_MINUTE = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Instance setters check slot 1 for the target object exactly as the getters do, then read the
	/// new value from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FreightGetRewardStr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FreightGetRewardStr");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FreightGetRewardStr on a nil value");
			}
		}

		// GetString converts the Lua value in slot 3 to a C# string before it is stored on the
		// instance.
		obj.FreightGetRewardStr = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes IsDouble from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsDouble(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsDouble");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsDouble on a nil value");
			}
		}

		// GetBoolean reads slot 3 as a bool.
		obj.IsDouble = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsSkipBattle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsSkipBattle");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsSkipBattle on a nil value");
			}
		}

		// Stores the bool from slot 3 into IsSkipBattle.
		obj.IsSkipBattle = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsRevenge(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsRevenge");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsRevenge on a nil value");
			}
		}

		// Stores the bool from slot 3 into IsRevenge.
		obj.IsRevenge = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsSeeMe(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsSeeMe");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsSeeMe on a nil value");
			}
		}

		// Stores the bool from slot 3 into IsSeeMe.
		obj.IsSeeMe = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Accepts a C# object from Lua rather than a primitive.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CurrentDifficulty(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrentDifficulty");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentDifficulty on a nil value");
			}
		}

		// GetNetObject fetches slot 3 as a ResourceDifficultyItem, and the cast makes the stored
		// field that type.
		obj.CurrentDifficulty = (ResourceDifficultyItem)LuaScriptMgr.GetNetObject(L, 3, typeof(ResourceDifficultyItem));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CurrentShip(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrentShip");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentShip on a nil value");
			}
		}

		// Slot 3 must hold a ResourceShipItem object; it replaces the instance's CurrentShip.
		obj.CurrentShip = (ResourceShipItem)LuaScriptMgr.GetNetObject(L, 3, typeof(ResourceShipItem));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EnemyShip(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EnemyShip");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EnemyShip on a nil value");
			}
		}

		// Same conversion as set_CurrentShip, written into EnemyShip instead.
		obj.EnemyShip = (ResourceShipItem)LuaScriptMgr.GetNetObject(L, 3, typeof(ResourceShipItem));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AccelerateNumber(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AccelerateNumber");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AccelerateNumber on a nil value");
			}
		}

		// Fractional Lua numbers lose their fraction here, so 2.8 becomes 2.
		obj.AccelerateNumber = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsSailing(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsSailing");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsSailing on a nil value");
			}
		}

		// Stores the bool from slot 3 into IsSailing.
		obj.IsSailing = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Method wrappers from here on are called with colon syntax, so slot 1 is the instance and any
	/// real arguments start at slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		// The count includes the instance, so obj:Dispose() with no further arguments is the only
		// accepted form.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf resolves slot 1 as the instance; the string names the class for use by
		// that helper.
		CrossServiceResourceData obj = (CrossServiceResourceData)LuaScriptMgr.GetNetObjectSelf(L, 1, "CrossServiceResourceData");
		obj.Dispose();
		return 0;
	}

	/// <summary>
	/// Forwards a ShipItem to the instance's AddResourceShip.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddResourceShip(IntPtr L)
	{
		// Two values: the instance and the ShipItem.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CrossServiceResourceData obj = (CrossServiceResourceData)LuaScriptMgr.GetNetObjectSelf(L, 1, "CrossServiceResourceData");
		// The ship argument comes from slot 2 and is converted as a ShipItem object.
		ShipItem arg0 = (ShipItem)LuaScriptMgr.GetNetObject(L, 2, typeof(ShipItem));
		obj.AddResourceShip(arg0);
		return 0;
	}

	/// <summary>
	/// Forwards to the instance's SortResourceShipLit with no arguments and returns nothing to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SortResourceShipLit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)LuaScriptMgr.GetNetObjectSelf(L, 1, "CrossServiceResourceData");
		obj.SortResourceShipLit();
		return 0;
	}

	/// <summary>
	/// Forwards one integer to GetResourceShip and pushes back the ResourceShipItem it returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetResourceShip(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CrossServiceResourceData obj = (CrossServiceResourceData)LuaScriptMgr.GetNetObjectSelf(L, 1, "CrossServiceResourceData");
		// For obj:GetResourceShip(5) the stack is [obj, 5], so slot 2 yields 5; a value such as
		// 5.7 would arrive as 5.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		ResourceShipItem o = obj.GetResourceShip(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Same shape as GetResourceShip, but calls GetPortItem and returns a ResourcePortItem.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPortItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CrossServiceResourceData obj = (CrossServiceResourceData)LuaScriptMgr.GetNetObjectSelf(L, 1, "CrossServiceResourceData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		ResourcePortItem o = obj.GetPortItem(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the ItemData array returned by the instance's GetCurrentProfit.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCurrentProfit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)LuaScriptMgr.GetNetObjectSelf(L, 1, "CrossServiceResourceData");
		ItemData[] o = obj.GetCurrentProfit();
		// PushArray is used because the result is an array, matching how get_Ports pushes Ports.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	/// <summary>
	/// Same as GetCurrentProfit but calls GetEnemyCurrentProfit.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEnemyCurrentProfit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)LuaScriptMgr.GetNetObjectSelf(L, 1, "CrossServiceResourceData");
		ItemData[] o = obj.GetEnemyCurrentProfit();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	/// <summary>
	/// Calls the instance method with no arguments and returns its Int32 result to Lua as a number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestGetMyFreightInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)LuaScriptMgr.GetNetObjectSelf(L, 1, "CrossServiceResourceData");
		System.Int32 o = obj.RequestGetMyFreightInfo();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Calls RequestEnterBattle; it returns nothing, so 0 results are reported to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestEnterBattle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)LuaScriptMgr.GetNetObjectSelf(L, 1, "CrossServiceResourceData");
		obj.RequestEnterBattle();
		return 0;
	}

	/// <summary>
	/// Takes an integer and a JSONObject after the instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestEndBattle(IntPtr L)
	{
		// Three values are required, for example obj:RequestEndBattle(1, json) gives [obj, 1,
		// json].
		LuaScriptMgr.CheckArgsCount(L, 3);
		CrossServiceResourceData obj = (CrossServiceResourceData)LuaScriptMgr.GetNetObjectSelf(L, 1, "CrossServiceResourceData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Slot 3 must be a JSONObject C# object, not a Lua table.
		JSONObject arg1 = (JSONObject)LuaScriptMgr.GetNetObject(L, 3, typeof(JSONObject));
		obj.RequestEndBattle(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Pushes the Int32 returned by RequestGetSeaInfo.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestGetSeaInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)LuaScriptMgr.GetNetObjectSelf(L, 1, "CrossServiceResourceData");
		System.Int32 o = obj.RequestGetSeaInfo();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the Int32 returned by RequestGoSailing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestGoSailing(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)LuaScriptMgr.GetNetObjectSelf(L, 1, "CrossServiceResourceData");
		System.Int32 o = obj.RequestGoSailing();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Forwards one bool to RequestGetShipInfo and pushes its Int32 result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestGetShipInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CrossServiceResourceData obj = (CrossServiceResourceData)LuaScriptMgr.GetNetObjectSelf(L, 1, "CrossServiceResourceData");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		System.Int32 o = obj.RequestGetShipInfo(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the Int32 returned by RequestSpeedUp.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestSpeedUp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)LuaScriptMgr.GetNetObjectSelf(L, 1, "CrossServiceResourceData");
		System.Int32 o = obj.RequestSpeedUp();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the Int32 returned by RequestGetReportInfo.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestGetReportInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)LuaScriptMgr.GetNetObjectSelf(L, 1, "CrossServiceResourceData");
		System.Int32 o = obj.RequestGetReportInfo();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the Int32 returned by RequestGetReward.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestGetReward(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)LuaScriptMgr.GetNetObjectSelf(L, 1, "CrossServiceResourceData");
		System.Int32 o = obj.RequestGetReward();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes two integers and a bool after the instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestGetSailingRankList(IntPtr L)
	{
		// For obj:RequestGetSailingRankList(1, 20, true) the stack is [obj, 1, 20, true]: slot 2
		// gives 1, slot 3 gives 20 and slot 4 gives true.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CrossServiceResourceData obj = (CrossServiceResourceData)LuaScriptMgr.GetNetObjectSelf(L, 1, "CrossServiceResourceData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		System.Int32 o = obj.RequestGetSailingRankList(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Passes a JSONObject from slot 2 to the instance's OnRequestGetSailingRankListInfo and
	/// returns nothing to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnRequestGetSailingRankListInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CrossServiceResourceData obj = (CrossServiceResourceData)LuaScriptMgr.GetNetObjectSelf(L, 1, "CrossServiceResourceData");
		JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
		obj.OnRequestGetSailingRankListInfo(arg0);
		return 0;
	}

	/// <summary>
	/// Pushes the Int32 returned by RequestGetTopScoreRankInfo.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestGetTopScoreRankInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossServiceResourceData obj = (CrossServiceResourceData)LuaScriptMgr.GetNetObjectSelf(L, 1, "CrossServiceResourceData");
		System.Int32 o = obj.RequestGetTopScoreRankInfo();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Passes a JSONObject from slot 2 to OnGetTopScoreRankInfo, the same way
	/// OnRequestGetSailingRankListInfo takes its argument.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnGetTopScoreRankInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CrossServiceResourceData obj = (CrossServiceResourceData)LuaScriptMgr.GetNetObjectSelf(L, 1, "CrossServiceResourceData");
		JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
		obj.OnGetTopScoreRankInfo(arg0);
		return 0;
	}

	/// <summary>
	/// Forwards one integer, truncated from the Lua number in slot 2, and pushes the Int32 result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestBuyRobNum(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CrossServiceResourceData obj = (CrossServiceResourceData)LuaScriptMgr.GetNetObjectSelf(L, 1, "CrossServiceResourceData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 o = obj.RequestBuyRobNum(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Initialized by the static field initializer before any static member of this class is used,
	/// so GetClassType never sees it unset.
	/// </summary>
	static Type classType = typeof(CrossServiceResourceData);
}
