public partial class LocalPlayerInfoDataWrap
{
    /// <summary>
    /// Type object for LocalPlayerInfoData, evaluated once when the wrapper class is initialized.
    /// </summary>
    static System.Type classType = typeof(LocalPlayerInfoData);

	/// <summary>
	/// Every callback here has the LuaCSFunction shape. Lua passes its state pointer, the wrapper
	/// reads its arguments from the Lua stack, and the returned int tells Lua how many results were
	/// pushed: 1 for a method that returns a value, 0 for a void one. The attribute marks the
	/// static method for use as a native callback.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int HasOpenJackPage(System.IntPtr L)
	{
		// The count includes the receiver, so 1 means Lua passed only the object itself, as colon
		// syntax obj:HasOpenJackPage() does.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Slot 1 holds the receiver. GetNetObjectSelf turns it back into the C# object, and the
		// cast expects a LocalPlayerInfoData.
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		bool o = obj.HasOpenJackPage();
		// The bool is the single pushed result, which matches the return value of 1.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetOpenJackPage(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		// Void method, so nothing is pushed and 0 results are reported to Lua.
		obj.SetOpenJackPage();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int HasGuideSeaBattleFight(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		bool o = obj.HasGuideSeaBattleFight();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int HasGuideSeaBattleFightFullOpen(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		bool o = obj.HasGuideSeaBattleFightFullOpen();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetSeaBattleFinishGuideForFirstBomb(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		// Like the other setters, this pushes nothing and takes only the receiver.
		obj.SetSeaBattleFinishGuideForFirstBomb();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetSeaBattleFinishGuideForFullOpen(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		obj.SetSeaBattleFinishGuideForFullOpen();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetShowDoubleBackTime(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		obj.SetShowDoubleBackTime();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetCacheAccount(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		obj.SetCacheAccount();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetCacheAccount(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		// The string result is pushed as one Lua value.
		string o = obj.GetCacheAccount();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetShowDoubleBackTime(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		string o = obj.GetShowDoubleBackTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AutoShowDoubleBackTime(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		// AutoShowDoubleBackTime returns a bool even though its name reads like an action, so this
		// wrapper pushes one result like the queries above.
		bool o = obj.AutoShowDoubleBackTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsAShowTeamMemberRelation(System.IntPtr L)
	{
		// Two arguments: the receiver plus the index in slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		// The int cast drops any fractional part of the Lua number, so 2.9 arrives as 2.
		int _valueIndex = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.IsAShowTeamMemberRelation(_valueIndex);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CanReqJoinGuild(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		bool o = obj.CanReqJoinGuild();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetLeftRechargeToNextVip(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		// The int result reaches Lua as a number.
		int o = obj.GetLeftRechargeToNextVip();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CheckDiamondVIPActivated(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		bool o = obj.CheckDiamondVIPActivated();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsFightMember(System.IntPtr L)
	{
		// Receiver plus the role id in slot 2. A missing id makes the count 1 and fails this
		// check.
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		int _roleCsId = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.IsFightMember(_roleCsId);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CheckMultiGetActivityTime(System.IntPtr L)
	{
		// There is no fixed count check here. The raw stack depth is read so that the two
		// overloads can be told apart by the types of their arguments.
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		// First candidate: the receiver, a List<int> and a List<List<int>> in slots 1 to 3.
		// CheckTypes starts at slot 1 and compares each slot with the listed types in order. This
		// branch is tested first, so arguments that match it never reach the array branch.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(LocalPlayerInfoData), typeof(System.Collections.Generic.List<System.Int32>), typeof(System.Collections.Generic.List<System.Collections.Generic.List<System.Int32>>)))
		{
			LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
			// GetLuaObject returns the stored object, which is cast back to the list types that
			// CheckTypes just confirmed.
			System.Collections.Generic.List<int> _choiceIDList = (System.Collections.Generic.List<System.Int32>)LuaScriptMgr.GetLuaObject(L, 2);
			System.Collections.Generic.List<System.Collections.Generic.List<int>> _vipRightList = (System.Collections.Generic.List<System.Collections.Generic.List<System.Int32>>)LuaScriptMgr.GetLuaObject(L, 3);
			bool o = obj.CheckMultiGetActivityTime(_choiceIDList, _vipRightList);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(LocalPlayerInfoData), typeof(int[]), typeof(System.Collections.Generic.List<System.Int32>[])))
		{
			LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
			// GetArrayNumber builds the int array from slot 2, and GetArrayObject builds the
			// List<int> array from slot 3.
			int[] _choiceIDList = LuaScriptMgr.GetArrayNumber<int>(L, 2);
			System.Collections.Generic.List<int>[] _vipRightList = LuaScriptMgr.GetArrayObject<System.Collections.Generic.List<System.Int32>>(L, 3);
			bool o = obj.CheckMultiGetActivityTime(_choiceIDList, _vipRightList);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		// Reached when the count is not 3 or neither type pattern matches. luaL_error raises a Lua
		// error instead of returning, so the return 0 below only fills out the int signature.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: LocalPlayerInfoData.CheckMultiGetActivityTime");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CheckMultiGetState(System.IntPtr L)
	{
		// Three arguments: the receiver, the choice id and the challenge flag.
		LuaScriptMgr.CheckArgsCount(L, 3);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		int _choiceID = (int)LuaScriptMgr.GetNumber(L, 2);
		// Slot 3 is read as a Lua boolean.
		bool _challenge = LuaScriptMgr.GetBoolean(L, 3);
		// The int state is pushed back as a number.
		int o = obj.CheckMultiGetState(_choiceID, _challenge);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetMultiGetStringList(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		string[] o = obj.GetMultiGetStringList();
		// PushArray puts the whole array on the stack as one value, so the result count stays 1
		// however many strings it holds.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int HasHead(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		// The head id arrives as a Lua number and is truncated to int.
		int _headID = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.HasHead(_headID);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddHead(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		int _head = (int)LuaScriptMgr.GetNumber(L, 2);
		// AddHead returns nothing, so no value is pushed and the wrapper reports 0 results.
		obj.AddHead(_head);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int HasIlluStrations(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		int _illuStrationID = (int)LuaScriptMgr.GetNumber(L, 2);
		// The bool answer for the given id is the single result.
		bool o = obj.HasIlluStrations(_illuStrationID);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddIllustrations(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		int _illt = (int)LuaScriptMgr.GetNumber(L, 2);
		// Adds the id to the collection and reports no results.
		obj.AddIllustrations(_illt);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int HasFamily(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		int _id = (int)LuaScriptMgr.GetNumber(L, 2);
		// The same query-and-push pattern as HasHead, taking an id from slot 2.
		bool o = obj.HasFamily(_id);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddFamily(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		int _id = (int)LuaScriptMgr.GetNumber(L, 2);
		// Void call, so 0 results are reported.
		obj.AddFamily(_id);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RandomFellowID(System.IntPtr L)
	{
		// Static method with no receiver, so the expected count is 0 and Lua calls it with dot
		// syntax, LocalPlayerInfoData.RandomFellowID(). Passing an instance raises the count to 1.
		LuaScriptMgr.CheckArgsCount(L, 0);
		// Called on the type, not on an instance, and the int it returns is pushed.
		int o = LocalPlayerInfoData.RandomFellowID();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RecalculateForcePower(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalPlayerInfoData");
		// Recalculation happens on the C# side only, and nothing is pushed.
		obj.RecalculateForcePower();
		return 0;
	}

}
