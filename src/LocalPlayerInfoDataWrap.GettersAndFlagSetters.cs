/*
 * Binds members of LocalPlayerInfoData to Lua: each static method is a native callback that reads
 * a property of the object in Lua stack slot 1 and pushes it, or writes a value from slot 3 into a
 * field or property. Every getter and every instance setter first recovers the C# object and stops
 * with a Lua error when it is null. Getters return 1 because they leave one result on the stack,
 * and setters return 0. Member state is shared with the rest of the program through the
 * LocalPlayerInfoData instance, and one static setter also writes a field shared by all instances.
 */
using System;
using LuaInterface;

public partial class LocalPlayerInfoDataWrap
{
	/// <summary>
	/// MonoPInvokeCallback marks a static method that native Lua calls through the LuaCSFunction
	/// delegate, which ahead-of-time compiled runtimes need to build the native entry point. The
	/// same attribute sits on every binding below for this reason.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TeamMgr(IntPtr L)
	{
		// Slot 1 is the object being indexed; GetLuaObject maps it back to the C# object that Lua
		// holds.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		// A C# cast leaves null as null, so a missing object reaches the check below; an object of
		// another type would throw InvalidCastException here instead.
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		// Every instance binding in this file repeats this guard with its own member name, so a
		// copied block must have both messages updated to match.
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A plain Lua table in slot 1 means the member was looked up on a table that does not
			// carry it, so the message names the member as unknown; any other type, nil included,
			// is reported as indexing a nil value.
			if (types == LuaTypes.LUA_TTABLE)
			{
				// luaL_error raises a Lua error and, in the Lua C API, does not return, so the
				// push at the end runs only with a non-null object.
				LuaDLL.luaL_error(L, "unknown member name TeamMgr");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TeamMgr on a nil value");
			}
		}

		// PushObject is used for manager objects, which go to Lua as object references rather than
		// as plain numbers, booleans or strings.
		LuaScriptMgr.PushObject(L, o.TeamMgr);
		// The return value tells Lua how many results were left on the stack; one here, the
		// property value.
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_BattleStartEndMgr(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BattleStartEndMgr");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BattleStartEndMgr on a nil value");
			}
		}

		// Same as TeamMgr: the manager object is pushed as a reference, so Lua code calling
		// methods on it acts on the object the player data holds.
		LuaScriptMgr.PushObject(L, o.BattleStartEndMgr);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TowerMgr(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TowerMgr");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TowerMgr on a nil value");
			}
		}

		// Pushed with PushObject like the other manager members above; a null manager reaches Lua
		// through that call unchanged in meaning.
		LuaScriptMgr.PushObject(L, o.TowerMgr);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LeftHeroTotalHarm(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LeftHeroTotalHarm");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LeftHeroTotalHarm on a nil value");
			}
		}

		// From here on the getters use Push, whose overload is picked at compile time from the
		// property's declared type, so changing that type changes what Lua receives.
		LuaScriptMgr.Push(L, o.LeftHeroTotalHarm);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsShowPlot(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsShowPlot");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsShowPlot on a nil value");
			}
		}

		// The property is read at call time, so each Lua access sees its current value.
		LuaScriptMgr.Push(L, o.IsShowPlot);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsNetworkBroken(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsNetworkBroken");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsNetworkBroken on a nil value");
			}
		}

		// Same guard and single-result push as the getters above; only the member differs.
		LuaScriptMgr.Push(L, o.IsNetworkBroken);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GuildBattleFighting(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GuildBattleFighting");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GuildBattleFighting on a nil value");
			}
		}

		// The property is read at the moment Lua asks, so repeated Lua reads can differ if C# code
		// changes it between them.
		LuaScriptMgr.Push(L, o.GuildBattleFighting);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MaxLevel(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MaxLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaxLevel on a nil value");
			}
		}

		// Pushes the current MaxLevel through the Push overload matching its type.
		LuaScriptMgr.Push(L, o.MaxLevel);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_NoticeTitle(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NoticeTitle");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NoticeTitle on a nil value");
			}
		}

		// NoticeTitle and NoticeContent are read separately, so Lua reading both sees each at its
		// own moment.
		LuaScriptMgr.Push(L, o.NoticeTitle);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_NoticeContent(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NoticeContent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NoticeContent on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.NoticeContent);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OldServerCount(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OldServerCount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OldServerCount on a nil value");
			}
		}

		// Pushes OldServerCount as stored; no conversion happens here.
		LuaScriptMgr.Push(L, o.OldServerCount);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_isOldChannel(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isOldChannel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isOldChannel on a nil value");
			}
		}

		// The member keeps its lower-case name in both the error text and Lua, matching the C#
		// member name exactly.
		LuaScriptMgr.Push(L, o.isOldChannel);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_isOldAccount(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isOldAccount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isOldAccount on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.isOldAccount);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HasJointedGuild(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HasJointedGuild");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HasJointedGuild on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.HasJointedGuild);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CheckPartyDayActivated(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CheckPartyDayActivated");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CheckPartyDayActivated on a nil value");
			}
		}

		// The Check* members are read as properties here; any work inside their getters runs on
		// each Lua access.
		LuaScriptMgr.Push(L, o.CheckPartyDayActivated);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CheckSignActivated(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CheckSignActivated");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CheckSignActivated on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.CheckSignActivated);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CheckThirdWeekActivated(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CheckThirdWeekActivated");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CheckThirdWeekActivated on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.CheckThirdWeekActivated);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CheckFourthWeekActivated(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CheckFourthWeekActivated");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CheckFourthWeekActivated on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.CheckFourthWeekActivated);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ShowNoticeToday(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShowNoticeToday");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShowNoticeToday on a nil value");
			}
		}

		// Same pattern: one value pushed, one result returned.
		LuaScriptMgr.Push(L, o.ShowNoticeToday);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MainCityMinePlayerID(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MainCityMinePlayerID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MainCityMinePlayerID on a nil value");
			}
		}

		// Last getter in the file; the setters below follow the same guard but write instead of
		// push.
		LuaScriptMgr.Push(L, o.MainCityMinePlayerID);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_isBindingEG(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isBindingEG");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isBindingEG on a nil value");
			}
		}

		// Slot 3 holds the assigned value, after the object in slot 1 and the member key in slot
		// 2. GetBoolean converts it, and returning 0 tells Lua no results were pushed.
		o.isBindingEG = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_isBindingEmall(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isBindingEmall");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isBindingEmall on a nil value");
			}
		}

		// Same slot-3 read as isBindingEG; the value is written straight into the instance with no
		// further checks.
		o.isBindingEmall = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_mCurrentExp(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mCurrentExp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mCurrentExp on a nil value");
			}
		}

		// GetNetObject fetches slot 3 as a C# object of type SInt, and the cast stores it into
		// mCurrentExp.
		o.mCurrentExp = (SInt)LuaScriptMgr.GetNetObject(L, 3, typeof(SInt));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_mMaxExp(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mMaxExp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mMaxExp on a nil value");
			}
		}

		// Same conversion as mCurrentExp; the SInt taken from slot 3 replaces the stored mMaxExp.
		o.mMaxExp = (SInt)LuaScriptMgr.GetNetObject(L, 3, typeof(SInt));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_s_MaxVipLevel(IntPtr L)
	{
		// s_MaxVipLevel is static, so no instance is fetched and slot 1 is not checked; the new
		// value applies to every LocalPlayerInfoData. Casting the Lua number to int drops the
		// fraction toward zero, for example 12.7 becomes 12.
		LocalPlayerInfoData.s_MaxVipLevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ShareFBState(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShareFBState");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShareFBState on a nil value");
			}
		}

		// The double from GetNumber is cast to int, which truncates toward zero: 2.9 is stored as
		// 2 and -2.9 as -2.
		o.ShareFBState = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsSubmitExaminServer(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsSubmitExaminServer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsSubmitExaminServer on a nil value");
			}
		}

		// Boolean assignment from slot 3, same as the binding flags above.
		o.IsSubmitExaminServer = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_HasUnNoticedNewMail(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HasUnNoticedNewMail");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HasUnNoticedNewMail on a nil value");
			}
		}

		o.HasUnNoticedNewMail = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_HasUnNoticedGuildInfo(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HasUnNoticedGuildInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HasUnNoticedGuildInfo on a nil value");
			}
		}

		// HasUnNoticedGuildInfo is assigned the string read by GetString from slot 3, not a
		// boolean like the neighbouring HasUnNoticedNewMail.
		o.HasUnNoticedGuildInfo = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_GotJack(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GotJack");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GotJack on a nil value");
			}
		}

		// Boolean write from slot 3 with the same null guard as every instance setter.
		o.GotJack = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ExpeditionScore(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ExpeditionScore");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ExpeditionScore on a nil value");
			}
		}

		// Same truncating int conversion as ShareFBState: a Lua value of 150.5 is stored as 150.
		o.ExpeditionScore = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_DailyConsume(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DailyConsume");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DailyConsume on a nil value");
			}
		}

		// DailyConsume also goes through GetNumber and an int cast, so fractional Lua values lose
		// their fraction here.
		o.DailyConsume = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsChangeTaskState(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsChangeTaskState");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsChangeTaskState on a nil value");
			}
		}

		// The IsChange* setters all write a boolean taken from slot 3, with no check of the value
		// that was there before.
		o.IsChangeTaskState = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsChangeGuildTask(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsChangeGuildTask");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsChangeGuildTask on a nil value");
			}
		}

		// Only IsChangeGuildTask changes here; the other IsChange* members are left as they were.
		o.IsChangeGuildTask = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsChangeGuildPersonalTask(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsChangeGuildPersonalTask");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsChangeGuildPersonalTask on a nil value");
			}
		}

		o.IsChangeGuildPersonalTask = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsChangeGuildDungeonTask(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsChangeGuildDungeonTask");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsChangeGuildDungeonTask on a nil value");
			}
		}

		o.IsChangeGuildDungeonTask = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsChangeSevenDayTaskState(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsChangeSevenDayTaskState");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsChangeSevenDayTaskState on a nil value");
			}
		}

		// Writes the seven-day flag from slot 3; the value converted by GetBoolean is stored
		// directly.
		o.IsChangeSevenDayTaskState = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsChangeThirdWeekTaskState(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData o = (LocalPlayerInfoData)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsChangeThirdWeekTaskState");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsChangeThirdWeekTaskState on a nil value");
			}
		}

		// Last binding in the file: boolean from slot 3, no results returned.
		o.IsChangeThirdWeekTaskState = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
}
