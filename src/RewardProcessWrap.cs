/*
 * Lets Lua scripts call the static RewardProcess API through the LuaInterface binding layer.
 * Register builds a table of method callbacks and a table of field accessors, then passes both to
 * LuaScriptMgr.RegisterLib under the Lua name "RewardProcess". Each callback reads its arguments
 * from the Lua stack by position and converts them to .NET types. It then calls the matching
 * RewardProcess member, pushes any result back, and returns how many values it pushed. Where a
 * parameter is a delegate, a Lua function argument is wrapped in a C# lambda that calls back into
 * Lua on the same state pointer.
 */
using System;
using LuaInterface;

public class RewardProcessWrap
{
	/// <summary>
	/// Must run against a Lua state before scripts there can reach RewardProcess; the strings in
	/// both tables are the names Lua code uses, so renaming one breaks every script that calls the
	/// old name.
	/// </summary>
	public static void Register(IntPtr L)
	{

		// "New" is routed to _CreateRewardProcess and "GetClassType" to the classType field, while
		// the other entries share their names with the RewardProcess statics they forward to.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("ProcessInitEquip", ProcessInitEquip),
			new LuaMethod("ProcessJsonReward", ProcessJsonReward),
			new LuaMethod("ProcessJsonRewardNotShow", ProcessJsonRewardNotShow),
			new LuaMethod("ProcessReward", ProcessReward),
			new LuaMethod("ProcessQuickBattleReward", ProcessQuickBattleReward),
			new LuaMethod("ShowQuickBattleReward", ShowQuickBattleReward),
			new LuaMethod("MergeReward", MergeReward),
			new LuaMethod("ProcessFellows", ProcessFellows),
			new LuaMethod("ShowReward", ShowReward),
			new LuaMethod("LuaGetDiffRewardsForShow", LuaGetDiffRewardsForShow),
			new LuaMethod("GetDiffRewardsForShow", GetDiffRewardsForShow),
			new LuaMethod("ProcessItemInfo", ProcessItemInfo),
			new LuaMethod("ShowShippingReward", ShowShippingReward),
			new LuaMethod("ProcessCurrency", ProcessCurrency),
			new LuaMethod("AddRewardVirtualItemListReturnDifferent", AddRewardVirtualItemListReturnDifferent),
			new LuaMethod("New", _CreateRewardProcess),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a getter and a setter, so Lua can both read and assign these two static
		// members of RewardProcess.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ENABLE_REWARD_PROCESSOR", get_ENABLE_REWARD_PROCESSOR, set_ENABLE_REWARD_PROCESSOR),
			new LuaField("tmp_new_fellow_id_list", get_tmp_new_fellow_id_list, set_tmp_new_fellow_id_list),
		};

		// The final argument typeof(object) is given as the base type for the registered library.
		LuaScriptMgr.RegisterLib(L, "RewardProcess", typeof(RewardProcess), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateRewardProcess(IntPtr L)
	{
		// lua_gettop returns the number of values on the stack, which at entry is the number of
		// arguments passed from Lua.
		int count = LuaDLL.lua_gettop(L);

		// Only a call with no arguments constructs an instance; any argument at all falls through
		// to the error below.
		if (count == 0)
		{
			RewardProcess obj = new RewardProcess();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// luaL_error raises a Lua error, so the return statement after it exists only to satisfy
		// the C# compiler.
		LuaDLL.luaL_error(L, "invalid arguments to method: RewardProcess.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached Type object held in the static classType field rather than building a
		// new typeof each call.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ENABLE_REWARD_PROCESSOR(IntPtr L)
	{
		// Each getter pushes exactly one value and returns 1, so Lua receives the field's current
		// value.
		LuaScriptMgr.Push(L, RewardProcess.ENABLE_REWARD_PROCESSOR);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_tmp_new_fellow_id_list(IntPtr L)
	{
		// PushObject hands the list to Lua as an object, not as a converted Lua table.
		LuaScriptMgr.PushObject(L, RewardProcess.tmp_new_fellow_id_list);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ENABLE_REWARD_PROCESSOR(IntPtr L)
	{
		// Setters read the new value from stack slot 3, since Lua's assignment handler receives
		// table, key and value in that order.
		RewardProcess.ENABLE_REWARD_PROCESSOR = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tmp_new_fellow_id_list(IntPtr L)
	{
		// The explicit cast to List<int> throws if GetNetObject yields an object of any other
		// type.
		RewardProcess.tmp_new_fellow_id_list = (System.Collections.Generic.List<System.Int32>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<System.Int32>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ProcessInitEquip(IntPtr L)
	{
		// CheckArgsCount enforces exactly one argument, and the JSONObject is read from slot 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 1, typeof(JSONObject));
		RewardProcess.ProcessInitEquip(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ProcessJsonReward(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 1, typeof(JSONObject));
		RewardProcess.ProcessJsonReward(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ProcessJsonRewardNotShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 1, typeof(JSONObject));
		RewardProcess.ProcessJsonRewardNotShow(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ProcessReward(IntPtr L)
	{
		// Dispatches purely on argument count: 2 to 8 arguments select the ProcessReward overload
		// with that many parameters. For example, 5 arguments adds the int array read from slot 5.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			RewardFrom arg0 = (RewardFrom)LuaScriptMgr.GetNetObject(L, 1, typeof(RewardFrom));
			ProtoItemInfo[] arg1 = LuaScriptMgr.GetArrayObject<ProtoItemInfo>(L, 2);
			RewardProcess.ProcessReward(arg0, arg1);
			return 0;
		}
		else if (count == 3)
		{
			RewardFrom arg0 = (RewardFrom)LuaScriptMgr.GetNetObject(L, 1, typeof(RewardFrom));
			ProtoItemInfo[] arg1 = LuaScriptMgr.GetArrayObject<ProtoItemInfo>(L, 2);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
			RewardProcess.ProcessReward(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 4)
		{
			RewardFrom arg0 = (RewardFrom)LuaScriptMgr.GetNetObject(L, 1, typeof(RewardFrom));
			ProtoItemInfo[] arg1 = LuaScriptMgr.GetArrayObject<ProtoItemInfo>(L, 2);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
			RewardProcess.ShowRewardCallback arg3 = null;
			// If slot 4 is not a Lua function, it is read as a .NET object and cast to
			// ShowRewardCallback, so a delegate created on the C# side can be passed straight
			// through.
			LuaTypes funcType4 = LuaDLL.lua_type(L, 4);

			if (funcType4 != LuaTypes.LUA_TFUNCTION)
			{
				arg3 = (RewardProcess.ShowRewardCallback)LuaScriptMgr.GetNetObject(L, 4, typeof(RewardProcess.ShowRewardCallback));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
				// The lambda captures func and L, so RewardProcess can invoke it later. Each
				// invocation pushes both arrays and calls the Lua function with two arguments.
				arg3 = (param0, param1) =>
				{
					// BeginPCall records the stack top and EndPCall(top) restores it, which keeps
					// the Lua stack balanced after the callback returns.
					int top = func.BeginPCall();
					LuaScriptMgr.PushArray(L, param0);
					LuaScriptMgr.PushArray(L, param1);
					func.PCall(top, 2);
					func.EndPCall(top);
				};
			}

			RewardProcess.ProcessReward(arg0, arg1, arg2, arg3);
			return 0;
		}
		else if (count == 5)
		{
			RewardFrom arg0 = (RewardFrom)LuaScriptMgr.GetNetObject(L, 1, typeof(RewardFrom));
			ProtoItemInfo[] arg1 = LuaScriptMgr.GetArrayObject<ProtoItemInfo>(L, 2);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
			RewardProcess.ShowRewardCallback arg3 = null;
			LuaTypes funcType4 = LuaDLL.lua_type(L, 4);

			if (funcType4 != LuaTypes.LUA_TFUNCTION)
			{
				arg3 = (RewardProcess.ShowRewardCallback)LuaScriptMgr.GetNetObject(L, 4, typeof(RewardProcess.ShowRewardCallback));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
				arg3 = (param0, param1) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushArray(L, param0);
					LuaScriptMgr.PushArray(L, param1);
					func.PCall(top, 2);
					func.EndPCall(top);
				};
			}

			// Slot 5 is read as a Lua array of numbers converted to int.
			System.Int32[] arg4 = LuaScriptMgr.GetArrayNumber<System.Int32>(L, 5);
			RewardProcess.ProcessReward(arg0, arg1, arg2, arg3, arg4);
			return 0;
		}
		else if (count == 6)
		{
			RewardFrom arg0 = (RewardFrom)LuaScriptMgr.GetNetObject(L, 1, typeof(RewardFrom));
			ProtoItemInfo[] arg1 = LuaScriptMgr.GetArrayObject<ProtoItemInfo>(L, 2);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
			RewardProcess.ShowRewardCallback arg3 = null;
			LuaTypes funcType4 = LuaDLL.lua_type(L, 4);

			if (funcType4 != LuaTypes.LUA_TFUNCTION)
			{
				arg3 = (RewardProcess.ShowRewardCallback)LuaScriptMgr.GetNetObject(L, 4, typeof(RewardProcess.ShowRewardCallback));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
				arg3 = (param0, param1) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushArray(L, param0);
					LuaScriptMgr.PushArray(L, param1);
					func.PCall(top, 2);
					func.EndPCall(top);
				};
			}

			System.Int32[] arg4 = LuaScriptMgr.GetArrayNumber<System.Int32>(L, 5);
			// The sort callback uses the same wrap-or-cast choice as the show callback, but it
			// takes a single array.
			RewardProcess.SortItemInfoCallback arg5 = null;
			LuaTypes funcType6 = LuaDLL.lua_type(L, 6);

			if (funcType6 != LuaTypes.LUA_TFUNCTION)
			{
				arg5 = (RewardProcess.SortItemInfoCallback)LuaScriptMgr.GetNetObject(L, 6, typeof(RewardProcess.SortItemInfoCallback));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 6);
				// Only the one array is pushed, so the Lua sort function is called with one
				// argument.
				arg5 = (param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushArray(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}

			RewardProcess.ProcessReward(arg0, arg1, arg2, arg3, arg4, arg5);
			return 0;
		}
		else if (count == 7)
		{
			RewardFrom arg0 = (RewardFrom)LuaScriptMgr.GetNetObject(L, 1, typeof(RewardFrom));
			ProtoItemInfo[] arg1 = LuaScriptMgr.GetArrayObject<ProtoItemInfo>(L, 2);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
			RewardProcess.ShowRewardCallback arg3 = null;
			LuaTypes funcType4 = LuaDLL.lua_type(L, 4);

			if (funcType4 != LuaTypes.LUA_TFUNCTION)
			{
				arg3 = (RewardProcess.ShowRewardCallback)LuaScriptMgr.GetNetObject(L, 4, typeof(RewardProcess.ShowRewardCallback));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
				arg3 = (param0, param1) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushArray(L, param0);
					LuaScriptMgr.PushArray(L, param1);
					func.PCall(top, 2);
					func.EndPCall(top);
				};
			}

			System.Int32[] arg4 = LuaScriptMgr.GetArrayNumber<System.Int32>(L, 5);
			RewardProcess.SortItemInfoCallback arg5 = null;
			LuaTypes funcType6 = LuaDLL.lua_type(L, 6);

			if (funcType6 != LuaTypes.LUA_TFUNCTION)
			{
				arg5 = (RewardProcess.SortItemInfoCallback)LuaScriptMgr.GetNetObject(L, 6, typeof(RewardProcess.SortItemInfoCallback));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 6);
				arg5 = (param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushArray(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}

			// Slot 7 is an extra boolean that only the 7- and 8-argument overloads accept.
			System.Boolean arg6 = LuaScriptMgr.GetBoolean(L, 7);
			RewardProcess.ProcessReward(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			return 0;
		}
		else if (count == 8)
		{
			RewardFrom arg0 = (RewardFrom)LuaScriptMgr.GetNetObject(L, 1, typeof(RewardFrom));
			ProtoItemInfo[] arg1 = LuaScriptMgr.GetArrayObject<ProtoItemInfo>(L, 2);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
			RewardProcess.ShowRewardCallback arg3 = null;
			LuaTypes funcType4 = LuaDLL.lua_type(L, 4);

			if (funcType4 != LuaTypes.LUA_TFUNCTION)
			{
				arg3 = (RewardProcess.ShowRewardCallback)LuaScriptMgr.GetNetObject(L, 4, typeof(RewardProcess.ShowRewardCallback));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
				arg3 = (param0, param1) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushArray(L, param0);
					LuaScriptMgr.PushArray(L, param1);
					func.PCall(top, 2);
					func.EndPCall(top);
				};
			}

			System.Int32[] arg4 = LuaScriptMgr.GetArrayNumber<System.Int32>(L, 5);
			RewardProcess.SortItemInfoCallback arg5 = null;
			LuaTypes funcType6 = LuaDLL.lua_type(L, 6);

			if (funcType6 != LuaTypes.LUA_TFUNCTION)
			{
				arg5 = (RewardProcess.SortItemInfoCallback)LuaScriptMgr.GetNetObject(L, 6, typeof(RewardProcess.SortItemInfoCallback));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 6);
				arg5 = (param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushArray(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}

			System.Boolean arg6 = LuaScriptMgr.GetBoolean(L, 7);
			// The (int) cast truncates the Lua number toward zero, so 2.9 becomes 2 and -2.9
			// becomes -2.
			System.Int32 arg7 = (int)LuaScriptMgr.GetNumber(L, 8);
			RewardProcess.ProcessReward(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			return 0;
		}

		// Reached for counts below 2 or above 8, since no overload matches those.
		LuaDLL.luaL_error(L, "invalid arguments to method: RewardProcess.ProcessReward");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ProcessQuickBattleReward(IntPtr L)
	{
		// Exactly four arguments are required, in the order RewardFrom, item array, boolean,
		// JSONObject.
		LuaScriptMgr.CheckArgsCount(L, 4);
		RewardFrom arg0 = (RewardFrom)LuaScriptMgr.GetNetObject(L, 1, typeof(RewardFrom));
		ProtoItemInfo[] arg1 = LuaScriptMgr.GetArrayObject<ProtoItemInfo>(L, 2);
		System.Boolean arg2 = LuaScriptMgr.GetBoolean(L, 3);
		JSONObject arg3 = (JSONObject)LuaScriptMgr.GetNetObject(L, 4, typeof(JSONObject));
		RewardProcess.ProcessQuickBattleReward(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowQuickBattleReward(IntPtr L)
	{
		// Argument order differs from ProcessQuickBattleReward: here the JSONObject is in slot 3
		// and the boolean in slot 4, so swapping them from Lua fails the cast.
		LuaScriptMgr.CheckArgsCount(L, 4);
		RewardFrom arg0 = (RewardFrom)LuaScriptMgr.GetNetObject(L, 1, typeof(RewardFrom));
		ProtoItemInfo[] arg1 = LuaScriptMgr.GetArrayObject<ProtoItemInfo>(L, 2);
		JSONObject arg2 = (JSONObject)LuaScriptMgr.GetNetObject(L, 3, typeof(JSONObject));
		System.Boolean arg3 = LuaScriptMgr.GetBoolean(L, 4);
		RewardProcess.ShowQuickBattleReward(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MergeReward(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ProtoItemInfo[] arg0 = LuaScriptMgr.GetArrayObject<ProtoItemInfo>(L, 1);
		// The merged array returned by RewardProcess is pushed back with PushArray, giving Lua one
		// return value.
		ProtoItemInfo[] o = RewardProcess.MergeReward(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ProcessFellows(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Reads a ProtoFellowInfo array rather than item infos, and returns nothing to Lua.
		ProtoFellowInfo[] arg0 = LuaScriptMgr.GetArrayObject<ProtoFellowInfo>(L, 1);
		RewardProcess.ProcessFellows(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowReward(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		RewardFrom arg0 = (RewardFrom)LuaScriptMgr.GetNetObject(L, 1, typeof(RewardFrom));
		ProtoItemInfo[] arg1 = LuaScriptMgr.GetArrayObject<ProtoItemInfo>(L, 2);
		RewardProcess.ShowReward(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaGetDiffRewardsForShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ProtoItemInfo[] arg0 = LuaScriptMgr.GetArrayObject<ProtoItemInfo>(L, 1);
		// This Lua-facing variant takes only the item array and pushes back the array that
		// RewardProcess returns.
		ProtoItemInfo[] o = RewardProcess.LuaGetDiffRewardsForShow(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDiffRewardsForShow(IntPtr L)
	{
		// The four-argument form takes the items, a sort callback, a RewardFrom and an int, in
		// that order.
		LuaScriptMgr.CheckArgsCount(L, 4);
		ProtoItemInfo[] arg0 = LuaScriptMgr.GetArrayObject<ProtoItemInfo>(L, 1);
		RewardProcess.SortItemInfoCallback arg1 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 2);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// A non-function value in slot 2 is cast to SortItemInfoCallback, as in ProcessReward.
			arg1 = (RewardProcess.SortItemInfoCallback)LuaScriptMgr.GetNetObject(L, 2, typeof(RewardProcess.SortItemInfoCallback));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			// The wrapper calls the Lua function with the single array argument and discards any
			// values it returns.
			arg1 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushArray(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		RewardFrom arg2 = (RewardFrom)LuaScriptMgr.GetNetObject(L, 3, typeof(RewardFrom));
		// The fourth argument is truncated to int in the same way as the other numeric arguments.
		System.Int32 arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
		ProtoItemInfo[] o = RewardProcess.GetDiffRewardsForShow(arg0, arg1, arg2, arg3);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ProcessItemInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Takes a single ProtoItemInfo object rather than an array.
		ProtoItemInfo arg0 = (ProtoItemInfo)LuaScriptMgr.GetNetObject(L, 1, typeof(ProtoItemInfo));
		RewardProcess.ProcessItemInfo(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowShippingReward(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ProtoItemInfo[] arg0 = LuaScriptMgr.GetArrayObject<ProtoItemInfo>(L, 1);
		RewardProcess.ShowShippingReward(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ProcessCurrency(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both numbers are truncated to int before the call, so fractional Lua values lose their
		// fraction.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		RewardProcess.ProcessCurrency(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddRewardVirtualItemListReturnDifferent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ProtoItemInfo[] arg0 = LuaScriptMgr.GetArrayObject<ProtoItemInfo>(L, 1);
		System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 2);
		// Returns a List<VirtualItem>, which is pushed with PushObject as a .NET object. Unlike
		// the array results above, it does not arrive in Lua as an array.
		System.Collections.Generic.List<VirtualItem> o = RewardProcess.AddRewardVirtualItemListReturnDifferent(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Holds the Type that GetClassType pushes, computed once when the class is first used.
	/// </summary>
	static Type classType = typeof(RewardProcess);
}
