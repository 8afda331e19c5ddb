/*
 * Exposes ActivityLotteryData to Lua scripts through the LuaInterface bridge. Register passes a
 * table of method callbacks and a table of field accessors to LuaScriptMgr.RegisterLib under the
 * Lua name "ActivityLotteryData". Each callback works on the Lua stack of state L: it reads its
 * arguments by slot index, calls or reads the C# object, pushes any result, and returns how many
 * values it pushed. Field getters and setters share one guard on slot 1 that raises a Lua error
 * when no instance is found there. Methods instead check the argument count first and then take
 * the instance from slot 1.
 */
using System;
using LuaInterface;

/// <summary>
/// Static-only binding class; it holds no per-object state, and every callback finds its target
/// object on the Lua stack each time it is called.
/// </summary>
public class ActivityLotteryDataWrap {
	/// <summary>
	/// Maps each Lua-visible name to its callback; Lua code must use these exact strings, so "New"
	/// reaches _CreateActivityLotteryData and "RequestLotterty" is called under that same spelling.
	/// </summary>
	static LuaMethod[] methods = new LuaMethod[] {
		new LuaMethod("Dispose",Dispose),
		new LuaMethod("CanShow",CanShow),
		new LuaMethod("CanStart",CanStart),
		new LuaMethod("RequestLotteryStatus",RequestLotteryStatus),
		new LuaMethod("RequestLotteryRank",RequestLotteryRank),
		new LuaMethod("RequestLotterty",RequestLotterty),
		new LuaMethod("New",_CreateActivityLotteryData),
		new LuaMethod("GetClassType",GetClassType),
	};

	/// <summary>
	/// Thirteen fields, each with a getter and, where present, a setter; the five whose setter is
	/// null (FavourableReward, ActivityGroupID, RankInfoList, HotFellows, EndTime) can be read from
	/// Lua but not assigned.
	/// </summary>
	static LuaField[] fields = new LuaField[] {
		new LuaField("BRequesting",get_BRequesting,set_BRequesting),
		new LuaField("FreeDiamondCount",get_FreeDiamondCount,set_FreeDiamondCount),
		new LuaField("TotalDiamondCount",get_TotalDiamondCount,set_TotalDiamondCount),
		new LuaField("FreeDiamondLastTime",get_FreeDiamondLastTime,set_FreeDiamondLastTime),
		new LuaField("DiamondFavourableExp",get_DiamondFavourableExp,set_DiamondFavourableExp),
		new LuaField("FavourableReward",get_FavourableReward,null),
		new LuaField("TotalFavourableExp",get_TotalFavourableExp,set_TotalFavourableExp),
		new LuaField("TotalScore",get_TotalScore,set_TotalScore),
		new LuaField("CurrentSelfRank",get_CurrentSelfRank,set_CurrentSelfRank),
		new LuaField("ActivityGroupID",get_ActivityGroupID,null),
		new LuaField("RankInfoList",get_RankInfoList,null),
		new LuaField("HotFellows",get_HotFellows,null),
		new LuaField("EndTime",get_EndTime,null),
	};

	/// <summary>
	/// Must run once per Lua state before scripts touch "ActivityLotteryData"; the trailing
	/// typeof(System.Object) is passed as the base type for the registered class.
	/// </summary>
	public static void Register(IntPtr L) {
		LuaScriptMgr.RegisterLib(L, "ActivityLotteryData", typeof(ActivityLotteryData), methods, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateActivityLotteryData(IntPtr L) {
		// lua_gettop gives the number of arguments on the stack, and New accepts only zero:
		// ActivityLotteryData.New() gives count 0 and pushes a fresh instance, while
		// ActivityLotteryData.New(5) gives count 1 and falls through to the error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0) {
			ActivityLotteryData obj = new ActivityLotteryData();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// In standard Lua, luaL_error raises an error and does not return to this method, so the
		// return after it is there only because C# requires a return value.
		LuaDLL.luaL_error(L, "invalid arguments to method: ActivityLotteryData.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		// Pushes the System.Type held in classType so Lua can get the C# type of the bound class.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BRequesting(IntPtr L) {
		// Slot 1 is the object Lua indexed. A null result means there is no ActivityLotteryData
		// instance in that slot, and the error text is chosen by its Lua type: a table (such as
		// the class table itself) reports an unknown member, and anything else is reported as
		// indexing a nil value.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ActivityLotteryData obj = (ActivityLotteryData)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name BRequesting");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index BRequesting on a nil value");
			}
		}

		// Only reached when obj is non-null, because luaL_error leaves the callback; the bool goes
		// back to Lua as a boolean, and returning 1 tells Lua one value was pushed.
		LuaScriptMgr.Push(L, obj.BRequesting);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FreeDiamondCount(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ActivityLotteryData obj = (ActivityLotteryData)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name FreeDiamondCount");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index FreeDiamondCount on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.FreeDiamondCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TotalDiamondCount(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ActivityLotteryData obj = (ActivityLotteryData)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name TotalDiamondCount");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index TotalDiamondCount on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TotalDiamondCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FreeDiamondLastTime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ActivityLotteryData obj = (ActivityLotteryData)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name FreeDiamondLastTime");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index FreeDiamondLastTime on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.FreeDiamondLastTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DiamondFavourableExp(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ActivityLotteryData obj = (ActivityLotteryData)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name DiamondFavourableExp");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index DiamondFavourableExp on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.DiamondFavourableExp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FavourableReward(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ActivityLotteryData obj = (ActivityLotteryData)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name FavourableReward");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index FavourableReward on a nil value");
			}
		}

		// Reference-typed members such as FavourableReward go through PushObject, which hands Lua
		// an object value instead of a plain number or boolean.
		LuaScriptMgr.PushObject(L, obj.FavourableReward);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TotalFavourableExp(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ActivityLotteryData obj = (ActivityLotteryData)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name TotalFavourableExp");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index TotalFavourableExp on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TotalFavourableExp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TotalScore(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ActivityLotteryData obj = (ActivityLotteryData)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name TotalScore");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index TotalScore on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TotalScore);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentSelfRank(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ActivityLotteryData obj = (ActivityLotteryData)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name CurrentSelfRank");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index CurrentSelfRank on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CurrentSelfRank);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActivityGroupID(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ActivityLotteryData obj = (ActivityLotteryData)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name ActivityGroupID");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index ActivityGroupID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ActivityGroupID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RankInfoList(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ActivityLotteryData obj = (ActivityLotteryData)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name RankInfoList");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index RankInfoList on a nil value");
			}
		}

		// RankInfoList has no setter, so Lua cannot replace it by assignment; scripts can only
		// reach it through the object pushed here.
		LuaScriptMgr.PushObject(L, obj.RankInfoList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HotFellows(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ActivityLotteryData obj = (ActivityLotteryData)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name HotFellows");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index HotFellows on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.HotFellows);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EndTime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ActivityLotteryData obj = (ActivityLotteryData)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name EndTime");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index EndTime on a nil value");
			}
		}

		// EndTime is the only field pushed with PushValue; like the other read-only fields it has
		// no setter in the table above.
		LuaScriptMgr.PushValue(L, obj.EndTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BRequesting(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ActivityLotteryData obj = (ActivityLotteryData)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name BRequesting");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index BRequesting on a nil value");
			}
		}

		// A setter is called as an assignment with the instance in slot 1, the field name in slot
		// 2 and the new value in slot 3, so the value is always taken from slot 3 and nothing is
		// pushed, hence the return of 0.
		obj.BRequesting = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FreeDiamondCount(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ActivityLotteryData obj = (ActivityLotteryData)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name FreeDiamondCount");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index FreeDiamondCount on a nil value");
			}
		}

		// The Lua number is cast to int, which drops any fraction toward zero: assigning 2.9
		// stores 2, and assigning -2.9 stores -2.
		obj.FreeDiamondCount = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TotalDiamondCount(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ActivityLotteryData obj = (ActivityLotteryData)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name TotalDiamondCount");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index TotalDiamondCount on a nil value");
			}
		}

		obj.TotalDiamondCount = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FreeDiamondLastTime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ActivityLotteryData obj = (ActivityLotteryData)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name FreeDiamondLastTime");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index FreeDiamondLastTime on a nil value");
			}
		}

		// FreeDiamondLastTime is a long, so the number is cast to long instead of int; a fraction
		// is still dropped, so 1.5 stores 1.
		obj.FreeDiamondLastTime = (long)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DiamondFavourableExp(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ActivityLotteryData obj = (ActivityLotteryData)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name DiamondFavourableExp");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index DiamondFavourableExp on a nil value");
			}
		}

		// Same truncating conversion as the other int setters; the Lua value is not range-checked
		// here before the cast.
		obj.DiamondFavourableExp = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TotalFavourableExp(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ActivityLotteryData obj = (ActivityLotteryData)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name TotalFavourableExp");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index TotalFavourableExp on a nil value");
			}
		}

		obj.TotalFavourableExp = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TotalScore(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ActivityLotteryData obj = (ActivityLotteryData)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name TotalScore");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index TotalScore on a nil value");
			}
		}

		obj.TotalScore = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CurrentSelfRank(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ActivityLotteryData obj = (ActivityLotteryData)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name CurrentSelfRank");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index CurrentSelfRank on a nil value");
			}
		}

		obj.CurrentSelfRank = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L) {
		// Exactly one argument is allowed, the instance itself, as in obj:Dispose();
		// GetNetObjectSelf fetches it from slot 1, and the type name it is given is used for its
		// error reporting.
		LuaScriptMgr.CheckArgsCount(L, 1);
		ActivityLotteryData obj = (ActivityLotteryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "ActivityLotteryData");
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanShow(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		ActivityLotteryData obj = (ActivityLotteryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "ActivityLotteryData");
		// The bool from CanShow is pushed back as a Lua boolean, and 1 is returned for that one
		// result.
		bool o = obj.CanShow();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanStart(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		ActivityLotteryData obj = (ActivityLotteryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "ActivityLotteryData");
		// Same pattern as CanShow: one argument (the instance) and one boolean result.
		bool o = obj.CanStart();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestLotteryStatus(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		ActivityLotteryData obj = (ActivityLotteryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "ActivityLotteryData");
		// The int result of RequestLotteryStatus reaches Lua as a number; what its value means is
		// decided by ActivityLotteryData, not here.
		System.Int32 o = obj.RequestLotteryStatus();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestLotteryRank(IntPtr L) {
		// Four stack slots are required: the instance plus three arguments. A call such as
		// obj:RequestLotteryRank(1, 20, true) puts the instance in slot 1, 1 and 20 in slots 2 and
		// 3, and true in slot 4.
		LuaScriptMgr.CheckArgsCount(L, 4);
		ActivityLotteryData obj = (ActivityLotteryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "ActivityLotteryData");
		// Slots 2 and 3 are read as numbers and cast to int, so fractional values are truncated
		// before RequestLotteryRank sees them.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// Slot 4 is read as a boolean, matching the third parameter of RequestLotteryRank.
		System.Boolean arg2 = LuaScriptMgr.GetBoolean(L, 4);
		System.Int32 o = obj.RequestLotteryRank(arg0,arg1,arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestLotterty(IntPtr L) {
		// Like RequestLotteryRank, this needs the instance plus three arguments, but all three are
		// ints; obj:RequestLotterty(3, 1, 10) passes 3, 1 and 10 in that order.
		LuaScriptMgr.CheckArgsCount(L, 4);
		ActivityLotteryData obj = (ActivityLotteryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "ActivityLotteryData");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		System.Int32 arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		// The three converted ints are passed in the order of their stack slots, and the int
		// result is pushed back as the single return value.
		System.Int32 o = obj.RequestLotterty(arg0,arg1,arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Static field initializers run in textual order, so classType is set after the methods and
	/// fields arrays, and all of them are set before Register or any callback can run.
	/// </summary>
	static Type classType = typeof(ActivityLotteryData);
}
