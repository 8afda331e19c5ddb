/*
 * Exposes EquipLotteryData to Lua through LuaInterface: Register builds a table of method
 * callbacks and a table of field getter/setter callbacks and hands both to
 * LuaScriptMgr.RegisterLib under the global name EquipLotteryData. Each callback follows the Lua
 * C-function convention: it reads its inputs from the stack of state L, with the target object at
 * index 1, and returns how many values it pushed back. Field accessors share one guard that raises
 * a Lua error when index 1 yields no object. Method wrappers check the exact argument count,
 * convert Lua numbers to int, call the object and push its result. Register has to run on a state
 * before scripts there use the name.
 */
using System;
using LuaInterface;

public class EquipLotteryDataWrap
{
	/// <summary>
	/// Called with the Lua state to install the binding; until it runs, no script on that state can
	/// reach EquipLotteryData.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Lua-visible names map to the static callbacks below; "New" is routed to
		// _CreateEquipLotteryData, so scripts construct with EquipLotteryData.New(). Names are
		// used exactly as spelled here, RequestLotterty included, so a script must match that
		// spelling.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("CanShow", CanShow),
			new LuaMethod("CanStart", CanStart),
			new LuaMethod("RequestLotteryStatus", RequestLotteryStatus),
			new LuaMethod("RequestLotteryRank", RequestLotteryRank),
			new LuaMethod("RequestLotterty", RequestLotterty),
			new LuaMethod("New", _CreateEquipLotteryData),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Of these fourteen fields, eight have a setter. FavourableReward, FavourableRewardUID,
		// ActivityGroupID, RankInfoList, HotEquips and EndTime pass null for the setter, so Lua
		// receives no setter for them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("BRequesting", get_BRequesting, set_BRequesting),
			new LuaField("FreeDiamondCount", get_FreeDiamondCount, set_FreeDiamondCount),
			new LuaField("TotalDiamondCount", get_TotalDiamondCount, set_TotalDiamondCount),
			new LuaField("FreeDiamondLastTime", get_FreeDiamondLastTime, set_FreeDiamondLastTime),
			new LuaField("DiamondFavourableExp", get_DiamondFavourableExp, set_DiamondFavourableExp),
			new LuaField("FavourableReward", get_FavourableReward, null),
			new LuaField("FavourableRewardUID", get_FavourableRewardUID, null),
			new LuaField("TotalFavourableExp", get_TotalFavourableExp, set_TotalFavourableExp),
			new LuaField("TotalScore", get_TotalScore, set_TotalScore),
			new LuaField("CurrentSelfRank", get_CurrentSelfRank, set_CurrentSelfRank),
			new LuaField("ActivityGroupID", get_ActivityGroupID, null),
			new LuaField("RankInfoList", get_RankInfoList, null),
			new LuaField("HotEquips", get_HotEquips, null),
			new LuaField("EndTime", get_EndTime, null),
		};

		// typeof(EquipLotteryData) ties the Lua name to the managed type, and object is given as
		// the base type.
		LuaScriptMgr.RegisterLib(L, "EquipLotteryData", typeof(EquipLotteryData), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEquipLotteryData(IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, which for this call is the number of
		// arguments passed to New.
		int count = LuaDLL.lua_gettop(L);

		// Only the zero-argument form is accepted. EquipLotteryData.New() gives a count of 0,
		// pushes one new object and returns 1. EquipLotteryData.New(5) gives a count of 1 and ends
		// in a Lua error.
		if (count == 0)
		{
			EquipLotteryData obj = new EquipLotteryData();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error and does not return normally, so the trailing return 0
			// only completes the method's code paths.
			LuaDLL.luaL_error(L, "invalid arguments to method: EquipLotteryData.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the static classType field as the single result, letting scripts obtain the
		// managed Type of EquipLotteryData.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BRequesting(IntPtr L)
	{
		// Every getter and setter starts this way: index 1 holds the object being indexed, and
		// GetLuaObject maps it back to the managed instance.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipLotteryData obj = (EquipLotteryData)o;
		if (obj == null)
		{
			// The Lua type of index 1 decides the message. A plain table means the lookup reached
			// an object with no such member, so the error says "unknown member name"; any other
			// value, such as nil, is reported as indexing a nil value.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name BRequesting");
			else
				LuaDLL.luaL_error(L, "attempt to index BRequesting on a nil value");
		}

		// Push chooses its overload from the member's static type, so the value arrives in Lua as
		// a native Lua value. The getter always returns 1 because exactly one value is pushed.
		LuaScriptMgr.Push(L, obj.BRequesting);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FreeDiamondCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipLotteryData obj = (EquipLotteryData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name FreeDiamondCount");
			else
				LuaDLL.luaL_error(L, "attempt to index FreeDiamondCount on a nil value");
		}

		// Same guard-then-push pattern as BRequesting; only the member read differs.
		LuaScriptMgr.Push(L, obj.FreeDiamondCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TotalDiamondCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipLotteryData obj = (EquipLotteryData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TotalDiamondCount");
			else
				LuaDLL.luaL_error(L, "attempt to index TotalDiamondCount on a nil value");
		}

		LuaScriptMgr.Push(L, obj.TotalDiamondCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FreeDiamondLastTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipLotteryData obj = (EquipLotteryData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name FreeDiamondLastTime");
			else
				LuaDLL.luaL_error(L, "attempt to index FreeDiamondLastTime on a nil value");
		}

		LuaScriptMgr.Push(L, obj.FreeDiamondLastTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DiamondFavourableExp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipLotteryData obj = (EquipLotteryData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DiamondFavourableExp");
			else
				LuaDLL.luaL_error(L, "attempt to index DiamondFavourableExp on a nil value");
		}

		LuaScriptMgr.Push(L, obj.DiamondFavourableExp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FavourableReward(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipLotteryData obj = (EquipLotteryData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name FavourableReward");
			else
				LuaDLL.luaL_error(L, "attempt to index FavourableReward on a nil value");
		}

		// This getter uses PushObject rather than Push, as do the getters for FavourableRewardUID,
		// RankInfoList and HotEquips.
		LuaScriptMgr.PushObject(L, obj.FavourableReward);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FavourableRewardUID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipLotteryData obj = (EquipLotteryData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name FavourableRewardUID");
			else
				LuaDLL.luaL_error(L, "attempt to index FavourableRewardUID on a nil value");
		}

		// The value is handed to Lua through PushObject, as for FavourableReward.
		LuaScriptMgr.PushObject(L, obj.FavourableRewardUID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TotalFavourableExp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipLotteryData obj = (EquipLotteryData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TotalFavourableExp");
			else
				LuaDLL.luaL_error(L, "attempt to index TotalFavourableExp on a nil value");
		}

		LuaScriptMgr.Push(L, obj.TotalFavourableExp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TotalScore(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipLotteryData obj = (EquipLotteryData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TotalScore");
			else
				LuaDLL.luaL_error(L, "attempt to index TotalScore on a nil value");
		}

		LuaScriptMgr.Push(L, obj.TotalScore);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentSelfRank(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipLotteryData obj = (EquipLotteryData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CurrentSelfRank");
			else
				LuaDLL.luaL_error(L, "attempt to index CurrentSelfRank on a nil value");
		}

		LuaScriptMgr.Push(L, obj.CurrentSelfRank);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActivityGroupID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipLotteryData obj = (EquipLotteryData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ActivityGroupID");
			else
				LuaDLL.luaL_error(L, "attempt to index ActivityGroupID on a nil value");
		}

		// ActivityGroupID has a getter only; the field table registers no setter for it.
		LuaScriptMgr.Push(L, obj.ActivityGroupID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RankInfoList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipLotteryData obj = (EquipLotteryData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name RankInfoList");
			else
				LuaDLL.luaL_error(L, "attempt to index RankInfoList on a nil value");
		}

		// RankInfoList is passed to Lua with PushObject.
		LuaScriptMgr.PushObject(L, obj.RankInfoList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HotEquips(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipLotteryData obj = (EquipLotteryData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name HotEquips");
			else
				LuaDLL.luaL_error(L, "attempt to index HotEquips on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.HotEquips);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EndTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipLotteryData obj = (EquipLotteryData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EndTime");
			else
				LuaDLL.luaL_error(L, "attempt to index EndTime on a nil value");
		}

		// EndTime is the only member here pushed through PushValue.
		LuaScriptMgr.PushValue(L, obj.EndTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BRequesting(IntPtr L)
	{
		// Setters share the getters' guard on index 1, so an assignment on nil or on an unbound
		// table fails in the same way before any value is read.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipLotteryData obj = (EquipLotteryData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name BRequesting");
			else
				LuaDLL.luaL_error(L, "attempt to index BRequesting on a nil value");
		}

		// For a field assignment the stack holds the object, the key and the new value, so the
		// value is read from index 3. The setter pushes nothing and returns 0.
		obj.BRequesting = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FreeDiamondCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipLotteryData obj = (EquipLotteryData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name FreeDiamondCount");
			else
				LuaDLL.luaL_error(L, "attempt to index FreeDiamondCount on a nil value");
		}

		// GetNumber yields a double, and the int cast truncates toward zero. For example,
		// assigning 3.9 stores 3 and assigning -2.5 stores -2.
		obj.FreeDiamondCount = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TotalDiamondCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipLotteryData obj = (EquipLotteryData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TotalDiamondCount");
			else
				LuaDLL.luaL_error(L, "attempt to index TotalDiamondCount on a nil value");
		}

		obj.TotalDiamondCount = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FreeDiamondLastTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipLotteryData obj = (EquipLotteryData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name FreeDiamondLastTime");
			else
				LuaDLL.luaL_error(L, "attempt to index FreeDiamondLastTime on a nil value");
		}

		// The value is cast to long instead of int, so whole numbers beyond the int range are
		// kept. The fractional part is still dropped, for example 12.7 becomes 12.
		obj.FreeDiamondLastTime = (long)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DiamondFavourableExp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipLotteryData obj = (EquipLotteryData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DiamondFavourableExp");
			else
				LuaDLL.luaL_error(L, "attempt to index DiamondFavourableExp on a nil value");
		}

		// Truncating int conversion, as in the other numeric setters.
		obj.DiamondFavourableExp = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TotalFavourableExp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipLotteryData obj = (EquipLotteryData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TotalFavourableExp");
			else
				LuaDLL.luaL_error(L, "attempt to index TotalFavourableExp on a nil value");
		}

		obj.TotalFavourableExp = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TotalScore(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipLotteryData obj = (EquipLotteryData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TotalScore");
			else
				LuaDLL.luaL_error(L, "attempt to index TotalScore on a nil value");
		}

		obj.TotalScore = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CurrentSelfRank(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipLotteryData obj = (EquipLotteryData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CurrentSelfRank");
			else
				LuaDLL.luaL_error(L, "attempt to index CurrentSelfRank on a nil value");
		}

		// Same truncation: a rank of 4.6 from Lua is stored as 4.
		obj.CurrentSelfRank = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		// Exactly one argument is allowed, the object itself, which colon syntax supplies:
		// obj:Dispose(). A call with extra arguments raises a Lua error.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf fetches the instance at index 1; the type name is passed so that a
		// failure can name the expected type.
		EquipLotteryData obj = (EquipLotteryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipLotteryData");
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		EquipLotteryData obj = (EquipLotteryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipLotteryData");
		// The bool result from CanShow is pushed as a Lua boolean, giving one return value.
		bool o = obj.CanShow();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanStart(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		EquipLotteryData obj = (EquipLotteryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipLotteryData");
		// The result of CanStart reaches Lua as a boolean, the wrapper's single return value.
		bool o = obj.CanStart();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestLotteryStatus(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		EquipLotteryData obj = (EquipLotteryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipLotteryData");
		// The int returned by RequestLotteryStatus is pushed back unchanged, so the script
		// receives it as a number.
		int o = obj.RequestLotteryStatus();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestLotteryRank(IntPtr L)
	{
		// A count of 4 means self plus three arguments, as in obj:RequestLotteryRank(a, b, flag).
		// Any other count is rejected before any argument is read.
		LuaScriptMgr.CheckArgsCount(L, 4);
		EquipLotteryData obj = (EquipLotteryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipLotteryData");
		// Both numeric arguments are truncated to int. Passing 1.5 and 20 calls
		// RequestLotteryRank(1, 20, flag).
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// The fourth stack slot is read as a bool and becomes the third parameter.
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		int o = obj.RequestLotteryRank(arg0,arg1,arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestLotterty(IntPtr L)
	{
		// A count of 3 means self plus two numeric arguments, as in obj:RequestLotterty(a, b).
		LuaScriptMgr.CheckArgsCount(L, 3);
		EquipLotteryData obj = (EquipLotteryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipLotteryData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// The two truncated ints are forwarded and the int result is pushed, giving the script one
		// return value.
		int o = obj.RequestLotterty(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	/// <summary>
	/// Holds the Type that GetClassType pushes; it is set once when the class is initialised.
	/// </summary>
	static Type classType = typeof(EquipLotteryData);
}
