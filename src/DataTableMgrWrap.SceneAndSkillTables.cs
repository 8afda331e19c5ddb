/*
 * Exposes the DataTableMgr singleton's table lookups to Lua scripts as static callbacks that
 * follow the Lua C function convention. Each callback reads its arguments from the stack of state
 * L, calls the matching DataTableMgr member, pushes the result and returns how many values it
 * pushed. Scripts reach the manager through the Instance getter, since the constructor callback
 * only raises an error. They then call members with colon syntax, so the manager sits at stack
 * index 1. Most callbacks share one shape: check the argument count, take self from index 1, read
 * a numeric key from index 2 and push the returned table object. RegisterParser and
 * RegisterConverter go the other way, accepting either a .NET delegate or a Lua function, and
 * wrapping a Lua function in a delegate that calls back into Lua.
 */
using LuaInterface;
using System;
using System.Collections.Generic;

public partial class DataTableMgrWrap
{
	/// <summary>
	/// MonoPInvokeCallback marks each static callback so native Lua code can call it in
	/// ahead-of-time compiled builds, and the int each one returns is the number of results left on
	/// the Lua stack. This constructor callback raises a Lua error on every call, so scripts get
	/// the manager from Instance rather than creating one.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateDataTableMgr(IntPtr L)
	{
		LuaDLL.luaL_error(L, "DataTableMgr class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Reads no arguments and returns one value, classType, so Lua can ask which .NET type this
	/// wrapper binds.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Property getter for TableNameList, where index 1 holds the object being indexed. When that
	/// slot gives null, the error text tells a plain Lua table that lacks the member apart from nil
	/// or another value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TableNameList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DataTableMgr obj = (DataTableMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// Checking for a table keeps the message accurate when a script reads the member from
			// an ordinary Lua table instead of a manager object.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TableNameList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TableNameList on a nil value");
			}
		}

		// The list goes out through PushObject, the general object push, while TableCount below
		// goes through Push; one value is pushed, matching the return of 1.
		LuaScriptMgr.PushObject(L, obj.TableNameList);
		return 1;
	}

	/// <summary>
	/// Same null handling as TableNameList, with only the member name in the messages changed, so
	/// keep the two getters in step when editing either.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TableCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DataTableMgr obj = (DataTableMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TableCount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TableCount on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TableCount);
		return 1;
	}

	/// <summary>
	/// Reads no stack arguments and pushes the static DataTableMgr.Instance. Because the
	/// constructor callback always fails, this is how scripts obtain a manager.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Instance(IntPtr L)
	{
		LuaScriptMgr.PushObject(L, DataTableMgr.Instance);
		return 1;
	}

	/// <summary>
	/// Expected call is mgr:RegisterParser(name, parser), which gives three stack values counting
	/// self. Argument 3 may be a Lua function or an existing .NET TableParser delegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RegisterParser(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		TableBase.TableParser arg1 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		// Any value that is not a Lua function is read as a .NET object of type TableParser; a
		// value of some other type fails at this cast.
		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (TableBase.TableParser)LuaScriptMgr.GetNetObject(L, 3, typeof(TableBase.TableParser));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			// The wrapper captures func and L, so it works only while that Lua state is open. Each
			// call pushes param0 as the single argument, runs the function through PCall, pops its
			// results and returns the first one as a Dictionary<int, TableBase>.
			arg1 = (param0) =>
			{
				// Passing oldTop to PCall, PopValues and EndPCall ties all three to this one call.
				// Keep BeginPCall first and EndPCall last so the bracketing stays intact.
				int oldTop = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(oldTop, 1);
				object[] objs = func.PopValues(oldTop);
				func.EndPCall(oldTop);
				// The first returned value must be a Dictionary<int, TableBase> or null. Any other
				// type makes this cast throw an InvalidCastException in whatever code invokes the
				// parser.
				return (Dictionary<int, TableBase>)objs[0];
			};
		}

		// Registration runs once arg1 is set by either branch. How a name that is already
		// registered is handled is up to DataTableMgr.RegisterParser.
		obj.RegisterParser(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Same flow as RegisterParser, with TableConverter delegates in place of TableParser.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RegisterConverter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		TableBase.TableConverter arg1 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (TableBase.TableConverter)LuaScriptMgr.GetNetObject(L, 3, typeof(TableBase.TableConverter));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg1 = (param0) =>
			{
				int oldTop = func.BeginPCall();
				// This wrapper pushes its argument with PushVarObject where the parser wrapper
				// uses PushObject. The rest of the call sequence and the dictionary cast are the
				// same.
				LuaScriptMgr.PushVarObject(L, param0);
				func.PCall(oldTop, 1);
				object[] objs = func.PopValues(oldTop);
				func.EndPCall(oldTop);
				return (Dictionary<int, TableBase>)objs[0];
			};
		}

		obj.RegisterConverter(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Expected call is mgr:IsDynamicTable(name); the boolean answer is pushed as the one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsDynamicTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.IsDynamicTable(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Keyed lookup pattern used by most callbacks below. There are two stack values, self at index
	/// 1 and the id at index 2, so mgr:GetVipLevelActivityTable(5) passes a count of 2. Whatever
	/// the manager returns is pushed as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetVipLevelActivityTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// The (int) cast drops any fraction toward zero, so 12.9 becomes 12 and -3.5 becomes -3.
		// Scripts should pass whole numbers to reach the intended row.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		VipLevelActivityTable o = obj.GetVipLevelActivityTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetVipLevelActivityGiftTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		VipLevelActivityGiftTable o = obj.GetVipLevelActivityGiftTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBroadcastTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		BroadcastTable o = obj.GetBroadcastTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetVipActivityMightRankRewardTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		VipActivityMightRankRewardTable o = obj.GetVipActivityMightRankRewardTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetVipActivityMightFeedBackRewardTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		VipActivityMightFeedBackRewardTable o = obj.GetVipActivityMightFeedBackRewardTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetMultipleProfitDropInfoTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		MultipleProfitDropInfoTable o = obj.GetMultipleProfitDropInfoTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetExDropInfoTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		ExDropInfoTable o = obj.GetExDropInfoTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetExDropTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		ExDropTable o = obj.GetExDropTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetVipActivityMightRankTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		VipActivityMightRankTable o = obj.GetVipActivityMightRankTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAvatarTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		AvatarTable o = obj.GetAvatarTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// The only lookup here with no key: the expected count of 1 is self alone. A call such as
	/// mgr:GetBattleConfigTable(3) therefore has the wrong count.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBattleConfigTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		BattleConfigTable o = obj.GetBattleConfigTable();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBulletTable(IntPtr L)
	{
		// Same keyed pattern. The id is read as a number, so a string id from Lua goes through
		// GetNumber instead of a string lookup.
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		BulletTable o = obj.GetBulletTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBulletActionTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		BulletActionTable o = obj.GetBulletActionTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetDialogTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		DialogTable o = obj.GetDialogTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCorpsDialogTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CorpsDialogTable o = obj.GetCorpsDialogTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetEffectTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		EffectTable o = obj.GetEffectTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetEmailSettingTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		EmailSettingTable o = obj.GetEmailSettingTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetErrorTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		ErrorTable o = obj.GetErrorTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFellowQualityLevelTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		FellowQualityLevelTable o = obj.GetFellowQualityLevelTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFunctionJumpTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		FunctionJumpTable o = obj.GetFunctionJumpTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFunctionOpenTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		FunctionOpenTable o = obj.GetFunctionOpenTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Unlike the table lookups, this returns a string and pushes it with Push instead of
	/// PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFunctionOpenDescription(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = obj.GetFunctionOpenDescription(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetHeadProtraitOpenTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		HeadProtraitOpenTable o = obj.GetHeadProtraitOpenTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAllianceRewardTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		AllianceRewardTable o = obj.GetAllianceRewardTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAllianceSceneSettingTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		AllianceSceneSettingTable o = obj.GetAllianceSceneSettingTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAllianceShopItemConditionTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		AllianceShopItemConditionTable o = obj.GetAllianceShopItemConditionTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRoleSkillActionTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		RoleSkillActionTable o = obj.GetRoleSkillActionTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Scene lookups from here to GetSceneStarJudgementTable each take one integer key. None of
	/// them check its range here, so an unknown id reaches DataTableMgr unchanged and its result is
	/// pushed as is.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSceneTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		SceneTable o = obj.GetSceneTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSceneMonsterTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		SceneMonsterTable o = obj.GetSceneMonsterTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSceneMonsterDropTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		SceneMonsterDropTable o = obj.GetSceneMonsterDropTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSceneSettingTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		SceneSettingTable o = obj.GetSceneSettingTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSceneStarJudgementTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		SceneStarJudgementTable o = obj.GetSceneStarJudgementTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSkillBaseTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		SkillBaseTable o = obj.GetSkillBaseTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSkillUpTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		SkillUpTable o = obj.GetSkillUpTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Reads self and three integer keys from indices 1 to 4, each truncated toward zero like the
	/// single-key lookups.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int TryGetSkillUpConfigItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		// The out parameter needs no Lua argument. The callee fills it, and it comes back to Lua
		// as a second result.
		SkillUpTable.stSkillUpTableItem arg3;
		bool o = obj.TryGetSkillUpConfigItem(arg0,arg1,arg2,out arg3);
		LuaScriptMgr.Push(L, o);
		LuaScriptMgr.PushValue(L, arg3);
		// Two results, the success flag and the item, so scripts write local ok, item =
		// mgr:TryGetSkillUpConfigItem(a, b, c). They should check ok before using item, because on
		// failure item holds whatever the callee left in the out value.
		return 2;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSnatchGroupTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		SnatchGroupTable o = obj.GetSnatchGroupTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSnatchItemTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		SnatchItemTable o = obj.GetSnatchItemTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSnatchTreasureRateTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		SnatchTreasureRateTable o = obj.GetSnatchTreasureRateTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetStoryConfigTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		StoryConfigTable o = obj.GetStoryConfigTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetStoryScriptConfigTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		StoryScriptConfigTable o = obj.GetStoryScriptConfigTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetUnlockJumpTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		UnlockJumpTable o = obj.GetUnlockJumpTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAllianceLevelTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		AllianceLevelTable o = obj.GetAllianceLevelTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAllianceBuildLevelTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		AllianceBuildLevelTable o = obj.GetAllianceBuildLevelTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// The Lua-facing name drops the Table suffix, matching
	/// DataTableMgr.GetAllianceAuthoritySetting, although the pushed object is an
	/// AllianceAuthoritySettingTable.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAllianceAuthoritySetting(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		AllianceAuthoritySettingTable o = obj.GetAllianceAuthoritySetting(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// A dot call such as mgr.GetAllianceAchievementTable(7) leaves out self and gives one stack
	/// value instead of two, so scripts must use the colon form here as everywhere in this wrapper.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAllianceAchievementTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		AllianceAchievementTable o = obj.GetAllianceAchievementTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
