/*
 * Exposes LocalPlayerInfoData to Lua as static LuaCSFunction callbacks, one per member, so Lua
 * scripts can read and write the local player's data and start server, account and purchase
 * requests. Each callback takes its receiver from Lua stack slot 1 and its arguments from the
 * slots after it. It calls the matching instance member, pushes any result onto the stack and
 * returns how many values it pushed, 0 or 1. Most methods demand an exact stack size through
 * CheckArgsCount, while overloaded ones branch on lua_gettop. Lua numbers are cast to int, which
 * truncates toward zero, so 2.9 becomes 2 and -2.9 becomes -2.
 */
using System;
using LuaInterface;

public partial class LocalPlayerInfoDataWrap
{
	/// <summary>
	/// Property setter for IsShowPlot. The receiver sits in slot 1 and the new value in slot 3, so
	/// slot 2 is never read here. A null receiver ends in a Lua error instead of a .NET null
	/// reference. A table in slot 1 is reported as an unknown member name, and any other value as
	/// indexing a nil value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsShowPlot(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData self = (LocalPlayerInfoData)obj;

		// luaL_error raises a Lua error, and that is what keeps execution from reaching the
		// assignment below with a null self.
		if (self == null)
		{
			LuaTypes luaType = LuaDLL.lua_type(L, 1);

			if (luaType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsShowPlot");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsShowPlot on a nil value");
			}
		}
		// GetBoolean converts slot 3 to a bool, so the property takes whatever truth value that
		// conversion yields for non-boolean Lua values.
		self.IsShowPlot = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for ShowNoticeToday, built the same way as set_IsShowPlot: receiver in slot 1, value
	/// in slot 3, Lua error when the receiver resolves to null.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ShowNoticeToday(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData self = (LocalPlayerInfoData)obj;

		if (self == null)
		{
			LuaTypes luaType = LuaDLL.lua_type(L, 1);

			if (luaType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShowNoticeToday");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShowNoticeToday on a nil value");
			}
		}
		self.ShowNoticeToday = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for MainCityMinePlayerID. The number in slot 3 is truncated to int, so an ID passed
	/// from Lua as 1005.7 is stored as 1005.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MainCityMinePlayerID(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData self = (LocalPlayerInfoData)obj;

		if (self == null)
		{
			LuaTypes luaType = LuaDLL.lua_type(L, 1);

			if (luaType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MainCityMinePlayerID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MainCityMinePlayerID on a nil value");
			}
		}
		self.MainCityMinePlayerID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Looks up a server by its string id. It needs exactly two stack slots, the receiver and the
	/// id, and pushes the resulting ServerData as one wrapped object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetServerById(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		ServerData o = obj.GetServerById(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Takes two ints from slots 2 and 3, in that order, and passes them to GetServer. It pushes
	/// the ServerData it gets back, so exactly three slots are required.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetServer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		ServerData o = obj.GetServer(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// The new current server must come from Lua as a wrapped ServerData object. It is read through
	/// GetNetObject with typeof(ServerData), not built from a table or number. Nothing is pushed,
	/// so Lua gets no return value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCurServer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		ServerData arg0 = (ServerData)LuaScriptMgr.GetNetObject(L, 2, typeof(ServerData));
		obj.SetCurServer(arg0);
		return 0;
	}

	/// <summary>
	/// Takes only the receiver and returns nothing to Lua; any effect of the call happens inside
	/// LocalPlayerInfoData.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SynStrongestHeroCombat(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		obj.SynStrongestHeroCombat();
		return 0;
	}

	/// <summary>
	/// Passes two ints from slots 2 and 3 to SetBaseData in that order; swapping them on the Lua
	/// side swaps the arguments here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetBaseData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.SetBaseData(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Asks whether a base-money cost could be paid and pushes a bool, without pushing any changed
	/// amount. Slots 2 and 3 become the two int arguments.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SimulateCostBaseMoney(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool o = obj.SimulateCostBaseMoney(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the int that GetBaseMoney returns for the single int key in slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseMoney(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetBaseMoney(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Overloaded call chosen by stack size rather than by argument types. Two slots, the receiver
	/// and one int, call GetItemCount(int). Three slots call GetItemCount(int, int). Any other
	/// count raises a Lua error naming the method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetItemCount(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// For example, item:GetItemCount(12) from Lua gives a stack of 2 and takes this branch,
		// while item:GetItemCount(12, 3) gives 3 and takes the next one.
		if (count == 2)
		{
			LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int o = obj.GetItemCount(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int o = obj.GetItemCount(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: LocalPlayerInfoData.GetItemCount");
		}

		// Only reached if luaL_error returns; it reports no values pushed.
		return 0;
	}

	/// <summary>
	/// Needs exactly four slots: the receiver and three ints, passed in slot order 2, 3, 4. Pushes
	/// the bool result of the simulated cost.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SimulateCostItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		bool o = obj.SimulateCostItem(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// PushArray sends the whole ServerData array back as one Lua value, so the callback still
	/// returns 1 however many servers the row holds.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetServersByRow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		ServerData[] o = obj.GetServersByRow(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	/// <summary>
	/// Load and Save take only the receiver and push nothing, so Lua cannot see whether either one
	/// succeeded from the return value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Load(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		obj.Load();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Save(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		obj.Save();
		return 0;
	}

	/// <summary>
	/// Takes only the receiver and pushes nothing back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetNetState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		obj.ResetNetState();
		return 0;
	}

	/// <summary>
	/// Needs exactly three strings after the receiver, passed to LoginFromPlatform in slot order 2,
	/// 3, 4.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoginFromPlatform(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		obj.LoginFromPlatform(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Passes the single string in slot 2 to RegisterFromPlatform.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisterFromPlatform(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.RegisterFromPlatform(arg0);
		return 0;
	}

	/// <summary>
	/// Takes only the receiver and pushes nothing back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitForOffline(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		obj.InitForOffline();
		return 0;
	}

	/// <summary>
	/// Starts the request and returns nothing to Lua; any result has to reach Lua some other way.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestSyncServerData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		obj.RequestSyncServerData();
		return 0;
	}

	/// <summary>
	/// Needs exactly two strings after the receiver, handed over in slot order 2 then 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestExchargeAppStore(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.RequestExchargeAppStore(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Passes the one string in slot 2; nothing is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestExchargeAndroid(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.RequestExchargeAndroid(arg0);
		return 0;
	}

	/// <summary>
	/// Takes only the receiver and pushes nothing back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReSetGuildBattleState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		obj.ReSetGuildBattleState();
		return 0;
	}

	/// <summary>
	/// This and the GetMax* wrappers below share one shape: exactly two slots, an int truncated
	/// from slot 2, and one int pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipLevelMax(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetEquipLevelMax(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMaxExp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetMaxExp(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMaxStamina(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetMaxStamina(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMaxEnergy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetMaxEnergy(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMaxFellowLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetMaxFellowLevel(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Same shape as the GetMax* wrappers: one int argument in, one int result pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetStaminaReword(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetStaminaReword(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes a bool computed by IsLevelMax for the int in slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsLevelMax(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.IsLevelMax(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes no argument besides the receiver and pushes one int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMaxLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		int o = obj.GetMaxLevel();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Dispatches on stack size. Three slots call getServerList(int, bool). Four slots add a string
	/// from slot 4 and call the three-argument overload. Any other count raises a Lua error. Either
	/// branch pushes the returned IEnumerator as an object instead of running it, so the caller on
	/// the Lua side has to drive or hand off the enumerator.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getServerList(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 3)
		{
			LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			// The bool is read from slot 3 in both branches, so the shared leading arguments keep
			// the same positions across overloads.
			bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
			System.Collections.IEnumerator o = obj.getServerList(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
			string arg2 = LuaScriptMgr.GetLuaString(L, 4);
			System.Collections.IEnumerator o = obj.getServerList(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: LocalPlayerInfoData.getServerList");
		}

		// Only reached if luaL_error returns; it reports no values pushed.
		return 0;
	}

	/// <summary>
	/// Calls getServerNotice with the string in slot 2 and pushes the IEnumerator it returns
	/// without stepping through it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getServerNotice(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.Collections.IEnumerator o = obj.getServerNotice(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the IEnumerator from GetUserServer unstarted; it does nothing until something
	/// enumerates it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUserServer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.Collections.IEnumerator o = obj.GetUserServer(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes only the receiver and pushes nothing back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewRequestVersionChecking(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		obj.NewRequestVersionChecking();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitOldAccountInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		obj.InitOldAccountInfo();
		return 0;
	}

	/// <summary>
	/// The only no-argument wrapper here that returns a value: the IEnumerator from
	/// doOldAccuntInfoInitialize, pushed without running it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int doOldAccuntInfoInitialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		System.Collections.IEnumerator o = obj.doOldAccuntInfoInitialize();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// This and the next few New* wrappers take only the receiver and push nothing back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewGetServerUserInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		obj.NewGetServerUserInfo();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewGetServerUserNoticeInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		obj.NewGetServerUserNoticeInfo();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CleanServersData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		obj.CleanServersData();
		return 0;
	}

	/// <summary>
	/// The only one of these New* calls that takes an argument: an int from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewGetServerList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.NewGetServerList(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewGetRecommendServer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		obj.NewGetRecommendServer();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewGetUserServer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		obj.NewGetUserServer();
		return 0;
	}

	/// <summary>
	/// Dispatches on stack size. A receiver alone calls the parameterless NewGetServerNotice. A
	/// receiver plus one value calls the bool overload with that value converted by GetBoolean. Any
	/// other count raises a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewGetServerNotice(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
			obj.NewGetServerNotice();
			return 0;
		}
		else if (count == 2)
		{
			LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
			bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
			obj.NewGetServerNotice(arg0);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: LocalPlayerInfoData.NewGetServerNotice");
		}

		// Only reached if luaL_error returns; both overloads push nothing either way.
		return 0;
	}

	/// <summary>
	/// Takes only the receiver and pushes nothing back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestStaminaStatus(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		obj.RequestStaminaStatus();
		return 0;
	}

	/// <summary>
	/// The next three wrappers each pass one string from slot 2 and push nothing back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestSendGiftCode(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.RequestSendGiftCode(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestChangeNickName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.RequestChangeNickName(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestCreateNickName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.RequestCreateNickName(arg0);
		return 0;
	}

	/// <summary>
	/// The int in slot 2 is truncated before it is passed on, so a fractional head id loses its
	/// fraction.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestChangeHeadId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.RequestChangeHeadId(arg0);
		return 0;
	}

	/// <summary>
	/// Same shape as RequestChangeHeadId: one truncated int, nothing pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestChangeHeadFrame(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.RequestChangeHeadFrame(arg0);
		return 0;
	}

	/// <summary>
	/// Takes only the receiver and pushes nothing back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestUpdateFightPower(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		obj.RequestUpdateFightPower();
		return 0;
	}

	/// <summary>
	/// The ECheatType argument goes through GetNetObject with the enum type, the same route as
	/// ServerData, and not through GetNumber like the int arguments.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendCheat(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		ECheatType arg0 = (ECheatType)LuaScriptMgr.GetNetObject(L, 2, typeof(ECheatType));
		obj.SendCheat(arg0);
		return 0;
	}

	/// <summary>
	/// Takes only the receiver and pushes nothing back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitDataState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		obj.InitDataState();
		return 0;
	}

	/// <summary>
	/// Calls Dispose on the wrapped instance. It does not remove the Lua-side reference, so later
	/// calls from Lua can still reach the disposed object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		obj.Dispose();
		return 0;
	}

	/// <summary>
	/// Pushes the string that GetFellowMemberPrefabName returns for the int in slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFellowMemberPrefabName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = obj.GetFellowMemberPrefabName(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes only the receiver and pushes nothing back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestGetJack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		obj.RequestGetJack();
		return 0;
	}
}
