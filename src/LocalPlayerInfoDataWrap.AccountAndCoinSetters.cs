/*
 * Lets Lua scripts write fields of a LocalPlayerInfoData object. Each static method is a
 * LuaCSFunction callback with the same steps: it takes the target object from Lua stack slot 1 and
 * the new value from slot 3. It then converts that value to the field's C# type and assigns it.
 * The methods keep no state of their own, and every write lands on the instance passed in slot 1.
 * If slot 1 yields no object, a Lua error is raised instead, and each method returns 0, so nothing
 * is pushed back to Lua.
 */
using System;
using LuaInterface;

public partial class LocalPlayerInfoDataWrap
{
	/// <summary>
	/// The attribute lets native Lua code call this static method through a LuaCSFunction delegate
	/// on ahead-of-time compiled runtimes. Removing it or making the method non-static breaks that
	/// callback path.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsChangeFourthWeekTaskState(IntPtr L)
	{
		// Only slots 1 and 3 are read. Slot 1 is the object written to and slot 3 is the new
		// value; slot 2 is never consulted, so the method itself fixes which field gets written.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		// This is a plain cast. A null result passes through to the check below, while an object
		// of another type throws InvalidCastException here instead of producing a Lua error
		// message.
		LocalPlayerInfoData target = (LocalPlayerInfoData)obj;
		// No wrapped object was found, so an error is reported instead of writing to a null
		// target.
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			// When slot 1 is a Lua table rather than a wrapped object, the message calls the name
			// an unknown member. Nil or any other non-table type produces the nil-index message
			// instead.
			if (types == LuaTypes.LUA_TTABLE)
			{
				// In standard Lua, luaL_error raises the error and does not return, so control
				// reaches the assignment below only with a non-null target.
				LuaDLL.luaL_error(L, "unknown member name IsChangeFourthWeekTaskState");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsChangeFourthWeekTaskState on a nil value");
			}
		}

		// The flag from slot 3 is stored as read, with no consistency check against any other
		// field of the object.
		target.IsChangeFourthWeekTaskState = (System.Boolean)LuaScriptMgr.GetBoolean(L, 3);
		// The return value is the count of results pushed to Lua, and an assignment yields none.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsChangePartyDayTaskState(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData target = (LocalPlayerInfoData)obj;
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsChangePartyDayTaskState");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsChangePartyDayTaskState on a nil value");
			}
		}

		// Same flow as the setter above, for the party-day flag. Each method is tied to one field,
		// whatever key the script used.
		target.IsChangePartyDayTaskState = (System.Boolean)LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsSkipTutorial(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData target = (LocalPlayerInfoData)obj;
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsSkipTutorial");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsSkipTutorial on a nil value");
			}
		}

		// Writes the tutorial-skip flag directly. Nothing in this setter notifies other code of
		// the change, so any reaction depends on code that reads the field later.
		target.IsSkipTutorial = (System.Boolean)LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_GuildID(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData target = (LocalPlayerInfoData)obj;
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GuildID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GuildID on a nil value");
			}
		}

		// The number in slot 3 is cast to a 64-bit integer. If it arrives as a double with a
		// fraction, the cast truncates toward zero, so 12.9 becomes 12 and -12.9 becomes -12.
		target.GuildID = (System.Int64)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_GuildName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData target = (LocalPlayerInfoData)obj;
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GuildName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GuildName on a nil value");
			}
		}

		// String fields take slot 3 through GetString with no cast. No length or emptiness check
		// is added here, so an empty string is stored as given.
		target.GuildName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ChampionGuildName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData target = (LocalPlayerInfoData)obj;
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ChampionGuildName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ChampionGuildName on a nil value");
			}
		}

		// Stored independently of GuildName; this setter neither compares the two names nor keeps
		// them in step.
		target.ChampionGuildName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ShowChampionGuildName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData target = (LocalPlayerInfoData)obj;
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShowChampionGuildName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShowChampionGuildName on a nil value");
			}
		}

		// The display flag and ChampionGuildName are set by separate calls, so scripts may set
		// them in either order. This setter does not check that a name is present.
		target.ShowChampionGuildName = (System.Boolean)LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_GuildLeaveTime(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData target = (LocalPlayerInfoData)obj;
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GuildLeaveTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GuildLeaveTime on a nil value");
			}
		}

		// Stored as Int64 like GuildID. In C#'s default unchecked context, a double outside Int64
		// range does not throw here, and the resulting value is unspecified.
		target.GuildLeaveTime = (System.Int64)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_StaminaBuyTime(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData target = (LocalPlayerInfoData)obj;
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name StaminaBuyTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index StaminaBuyTime on a nil value");
			}
		}

		// Same truncating 64-bit conversion. No unit or range is enforced, so whatever number the
		// script supplies is kept, minus any fraction.
		target.StaminaBuyTime = (System.Int64)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Name(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData target = (LocalPlayerInfoData)obj;
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Name");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
			}
		}

		// Each setter repeats the full object lookup and null check, so writing several fields
		// costs one lookup per field.
		target.Name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RealName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData target = (LocalPlayerInfoData)obj;
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RealName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RealName on a nil value");
			}
		}

		// RealName takes a boolean from slot 3, unlike the string setters for Name and NickName.
		target.RealName = (System.Boolean)LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ArenaCoin(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData target = (LocalPlayerInfoData)obj;
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ArenaCoin");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ArenaCoin on a nil value");
			}
		}

		// Currency values are narrowed to Int32, so a script value of 2.5 stores 2. Negative
		// amounts are accepted because no lower bound is checked.
		target.ArenaCoin = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AlliCoin(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData target = (LocalPlayerInfoData)obj;
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AlliCoin");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AlliCoin on a nil value");
			}
		}

		// Overwrites the balance outright. To add to the current amount, the caller must compute
		// the new total before calling.
		target.AlliCoin = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BlackMarketCoin(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData target = (LocalPlayerInfoData)obj;
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BlackMarketCoin");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BlackMarketCoin on a nil value");
			}
		}

		// Same Int32 narrowing as the other coin setters. A value beyond Int32 range raises no
		// error here under unchecked conversion.
		target.BlackMarketCoin = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TreasureLowCoin(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData target = (LocalPlayerInfoData)obj;
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TreasureLowCoin");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TreasureLowCoin on a nil value");
			}
		}

		// Set separately from TreasureHighCoin; this setter does not require the low value to stay
		// at or below the high one.
		target.TreasureLowCoin = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TreasureHighCoin(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData target = (LocalPlayerInfoData)obj;
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TreasureHighCoin");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TreasureHighCoin on a nil value");
			}
		}

		// No ordering with TreasureLowCoin or TreasureCoin is enforced, so each of the three can
		// be written on its own.
		target.TreasureHighCoin = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ChangeNameNum(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData target = (LocalPlayerInfoData)obj;
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ChangeNameNum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ChangeNameNum on a nil value");
			}
		}

		// The count is stored as given. This setter is not tied to set_Name, so writing Name
		// leaves this value unchanged.
		target.ChangeNameNum = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_WakeDust(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData target = (LocalPlayerInfoData)obj;
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name WakeDust");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index WakeDust on a nil value");
			}
		}

		// Another direct Int32 overwrite; writing zero is allowed and clears the amount.
		target.WakeDust = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ShipFame(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData target = (LocalPlayerInfoData)obj;
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShipFame");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShipFame on a nil value");
			}
		}

		// Same truncating Int32 conversion as the currency setters above.
		target.ShipFame = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TreasureCoin(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData target = (LocalPlayerInfoData)obj;
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TreasureCoin");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TreasureCoin on a nil value");
			}
		}

		// Independent of the low and high treasure values; writing this field leaves them
		// untouched.
		target.TreasureCoin = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ExpeditonCoin(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData target = (LocalPlayerInfoData)obj;
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ExpeditonCoin");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ExpeditonCoin on a nil value");
			}
		}

		// Same Int32 pattern as the other currency setters, with no bound or ordering check.
		target.ExpeditonCoin = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TotalVipExp(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData target = (LocalPlayerInfoData)obj;
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TotalVipExp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TotalVipExp on a nil value");
			}
		}

		// This field holds an SInt object, so slot 3 is fetched with GetNetObject for that type
		// and then cast. It is not read as a plain Lua number like the coin fields.
		target.TotalVipExp = (SInt)LuaScriptMgr.GetNetObject(L, 3, typeof(SInt));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TotalRecharge(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData target = (LocalPlayerInfoData)obj;
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TotalRecharge");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TotalRecharge on a nil value");
			}
		}

		// Takes the same SInt path as TotalVipExp. The Int32 field TotalRechargeToLua has its own
		// setter and is not updated here.
		target.TotalRecharge = (SInt)LuaScriptMgr.GetNetObject(L, 3, typeof(SInt));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TotalRechargeToLua(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData target = (LocalPlayerInfoData)obj;
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TotalRechargeToLua");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TotalRechargeToLua on a nil value");
			}
		}

		// The plain Int32 field is written from a Lua number. TotalRecharge is left unchanged, so
		// callers must keep the two in agreement.
		target.TotalRechargeToLua = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TodayRecharge(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData target = (LocalPlayerInfoData)obj;
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TodayRecharge");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TodayRecharge on a nil value");
			}
		}

		// Stored as a truncated Int32 with no link to TodayDay in this setter.
		target.TodayRecharge = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TodayDay(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData target = (LocalPlayerInfoData)obj;
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TodayDay");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TodayDay on a nil value");
			}
		}

		// Written on its own; changing the day value here does not reset TodayRecharge.
		target.TodayDay = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EnterBaseBossBattleTimes(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData target = (LocalPlayerInfoData)obj;
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EnterBaseBossBattleTimes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EnterBaseBossBattleTimes on a nil value");
			}
		}

		// The counter is stored as Int32 with the same truncating conversion, and no upper limit
		// is checked.
		target.EnterBaseBossBattleTimes = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HasShowMainCityRole(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData target = (LocalPlayerInfoData)obj;
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HasShowMainCityRole");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HasShowMainCityRole on a nil value");
			}
		}

		// Boolean flag read from slot 3 and stored without side effects.
		target.HasShowMainCityRole = (System.Boolean)LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FirstPayState(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData target = (LocalPlayerInfoData)obj;
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FirstPayState");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FirstPayState on a nil value");
			}
		}

		// The state is an Int32 rather than a bool, so scripts may write any integer. No set of
		// allowed values is checked here.
		target.FirstPayState = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PackageList(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData target = (LocalPlayerInfoData)obj;
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PackageList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PackageList on a nil value");
			}
		}

		// Slot 3 is fetched for the List<int> type and the result is assigned after the cast, with
		// no check on the list's contents or length.
		target.PackageList = (System.Collections.Generic.List<System.Int32>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<System.Int32>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_VIPPayList(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData target = (LocalPlayerInfoData)obj;
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name VIPPayList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index VIPPayList on a nil value");
			}
		}

		// Handled the same way as PackageList; the two lists are set independently of each other.
		target.VIPPayList = (System.Collections.Generic.List<System.Int32>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<System.Int32>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Password(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData target = (LocalPlayerInfoData)obj;
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Password");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Password on a nil value");
			}
		}

		// The string from slot 3 is assigned unchanged; this setter applies no transformation to
		// it.
		target.Password = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Session(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData target = (LocalPlayerInfoData)obj;
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Session");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Session on a nil value");
			}
		}

		// Same string path as the setters above, with no format check on the value.
		target.Session = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LoginExtension(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData target = (LocalPlayerInfoData)obj;
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LoginExtension");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LoginExtension on a nil value");
			}
		}

		// The string is stored as read; no parsing of its contents happens in this setter.
		target.LoginExtension = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PlatformId(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData target = (LocalPlayerInfoData)obj;
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PlatformId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PlatformId on a nil value");
			}
		}

		// Kept as a string field, so no numeric conversion or truncation applies here.
		target.PlatformId = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CurServerId(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData target = (LocalPlayerInfoData)obj;
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurServerId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurServerId on a nil value");
			}
		}

		// Stored as a string, unlike the numeric GuildID, and written without checking any other
		// field.
		target.CurServerId = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DeviceUid(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData target = (LocalPlayerInfoData)obj;
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DeviceUid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DeviceUid on a nil value");
			}
		}

		// Same string assignment with the same nil-target error handling as every other setter
		// here.
		target.DeviceUid = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_NickName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData target = (LocalPlayerInfoData)obj;
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NickName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NickName on a nil value");
			}
		}

		// NickName is a separate string from Name; setting one leaves the other as it was.
		target.NickName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

}
