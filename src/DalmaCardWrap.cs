/*
 * Exposes the DalmaCard type to Lua scripts as a library table named "DalmaCard". Register builds
 * one table of method callbacks and one of field getters and setters, then hands both to
 * LuaScriptMgr.RegisterLib. Each callback reads its arguments from the Lua stack of state L,
 * converts them to C# values, calls the matching DalmaCard member and pushes any result. It then
 * returns how many values it pushed. Static members ignore the stack, while instance members
 * expect the receiving object in slot 1, so Register must run on a state before Lua code can reach
 * any of these names.
 */
using System;
using LuaInterface;

public class DalmaCardWrap
{
	/// <summary>
	/// Cached once per process and shared by every Lua state; GetClassType pushes this same Type
	/// object on each call instead of evaluating typeof again.
	/// </summary>
	static Type classType = typeof(DalmaCard);

	public static void Register(IntPtr L)
	{
		// Each LuaMethod pairs the exact name Lua code calls with a static callback, so spellings
		// such as GetNumDimesionValues must stay as written or existing scripts stop resolving
		// them. "New" is the one entry whose Lua name differs from its callback; it maps to
		// _CreateDalmaCard.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
			new LuaMethod("GetNumDimesionValues", GetNumDimesionValues),
			new LuaMethod("SelectValidIndices", SelectValidIndices),
			new LuaMethod("SelectValidNums", SelectValidNums),
			new LuaMethod("CheckValidByNum", CheckValidByNum),
			new LuaMethod("CheckValidByIndex", CheckValidByIndex),
			new LuaMethod("GetNum", GetNum),
			new LuaMethod("UpdateToDayStartTime", UpdateToDayStartTime),
			new LuaMethod("RequestGetCards", RequestGetCards),
			new LuaMethod("OnProtoGetCards", OnProtoGetCards),
			new LuaMethod("RequestValidateResult", RequestValidateResult),
			new LuaMethod("OnProtoValidateResult", OnProtoValidateResult),
			new LuaMethod("ShowRewards", ShowRewards),
			new LuaMethod("RequestGetRankList", RequestGetRankList),
			new LuaMethod("ForceSetRoundTimes", ForceSetRoundTimes),
			new LuaMethod("New", _CreateDalmaCard),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Only dimesion_counts passes a setter; every other entry passes null in the setter slot.
		// The first four getters read static members of DalmaCard and ignore the stack. All later
		// ones read an instance property from the object in stack slot 1.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("card_count", get_card_count, null),
			new LuaField("max_card_num", get_max_card_num, null),
			new LuaField("dimesion_counts", get_dimesion_counts, set_dimesion_counts),
			new LuaField("Instance", get_Instance, null),
			new LuaField("TodayStartTime", get_TodayStartTime, null),
			new LuaField("TodayEndTime", get_TodayEndTime, null),
			new LuaField("RankItems", get_RankItems, null),
			new LuaField("LastRequestCheckRound", get_LastRequestCheckRound, null),
			new LuaField("LastRequestCheckAnswer", get_LastRequestCheckAnswer, null),
			new LuaField("IsLastRequestCheckCorrect", get_IsLastRequestCheckCorrect, null),
			new LuaField("PrepareSeconds", get_PrepareSeconds, null),
			new LuaField("PrepareTicks", get_PrepareTicks, null),
			new LuaField("DailyStartTime", get_DailyStartTime, null),
			new LuaField("DailyEndTime", get_DailyEndTime, null),
			new LuaField("SelectSeconds", get_SelectSeconds, null),
			new LuaField("SelectTicks", get_SelectTicks, null),
			new LuaField("RoundTicks", get_RoundTicks, null),
			new LuaField("Round", get_Round, null),
			new LuaField("IsInSelectingTime", get_IsInSelectingTime, null),
			new LuaField("MsToSelectEnd", get_MsToSelectEnd, null),
			new LuaField("MsToNextSelect", get_MsToNextSelect, null),
			new LuaField("FastestTimeMs", get_FastestTimeMs, null),
			new LuaField("FastestTimePlayer", get_FastestTimePlayer, null),
			new LuaField("FastestTimePlayerHead", get_FastestTimePlayerHead, null),
			new LuaField("FastestTimePlayerServer", get_FastestTimePlayerServer, null),
			new LuaField("MaxCorrectRoundNum", get_MaxCorrectRoundNum, null),
			new LuaField("MaxCorrectRoundPlayer", get_MaxCorrectRoundPlayer, null),
			new LuaField("MaxCorrectRoundPlayerHead", get_MaxCorrectRoundPlayerHead, null),
			new LuaField("MaxCorrectRoundPlayerServer", get_MaxCorrectRoundPlayerServer, null),
			new LuaField("MyFastestTimeMs", get_MyFastestTimeMs, null),
			new LuaField("MyLastRank", get_MyLastRank, null),
			new LuaField("MyBeatPercent", get_MyBeatPercent, null),
			new LuaField("MyCorrectRound", get_MyCorrectRound, null),
			new LuaField("MyLatestTimeMs", get_MyLatestTimeMs, null),
			new LuaField("IsLastRoundCorrect", get_IsLastRoundCorrect, null),
		};

		// Registers the library under the global name "DalmaCard", binding both tables to the
		// DalmaCard type, with object given as the base type.
		LuaScriptMgr.RegisterLib(L, "DalmaCard", typeof(DalmaCard), regs, fields, typeof(object));
	}

	/// <summary>
	/// The attribute marks the static method as a callback for native Lua code, which ahead-of-time
	/// Mono and IL2CPP builds need before they can call it from native code.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateDalmaCard(IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, which on entry equals the number of
		// arguments. DalmaCard.New() gives 0 and builds an object. DalmaCard:New() passes the
		// library table as an argument, gives 1 and falls into the error branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			DalmaCard obj = new DalmaCard();
			// Wraps the new object for Lua; returning 1 tells Lua that exactly one result was
			// pushed.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error and does not return normally; the return statement
			// only satisfies the C# signature and the lua_CFunction convention.
			return LuaDLL.luaL_error(L, "invalid arguments to method: DalmaCard.New");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Lets Lua code obtain the System.Type for DalmaCard, for example to pass to other wrapped
		// APIs that take a Type.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_card_count(IntPtr L)
	{
		// Static value, so no receiver is read from the stack; reading it through an instance or
		// through the library table gives the same result.
		LuaScriptMgr.Push(L, DalmaCard.card_count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_max_card_num(IntPtr L)
	{
		// Read-only from Lua because its LuaField entry passes null as the setter.
		LuaScriptMgr.Push(L, DalmaCard.max_card_num);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dimesion_counts(IntPtr L)
	{
		// Getter and setter share the static array, so a replacement made through
		// set_dimesion_counts is seen by every instance and by later reads of this field.
		LuaScriptMgr.PushArray(L, DalmaCard.dimesion_counts);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		// Pushes whatever the static Instance member holds at the moment of the read, so scripts
		// that cache the result keep the object they saw at that time.
		LuaScriptMgr.PushObject(L, DalmaCard.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TodayStartTime(IntPtr L)
	{
		// Slot 1 holds the receiver that the field was read from. The cast accepts null, so a nil
		// receiver or a plain Lua table reaches the null branch below instead of the property
		// read.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DalmaCard obj = (DalmaCard)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table in slot 1 means the field was read on a table rather than on a wrapped
			// DalmaCard, so the message names an unknown member. Any other receiver, typically
			// nil, gets the nil-index message, matching Lua's own wording for that mistake.
			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name TodayStartTime");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index TodayStartTime on a nil value");
			}
		}

		// TodayStartTime and TodayEndTime go through PushValue; the other scalar instance getters
		// use Push overloads. Keep each call on its current method if the property type changes.
		LuaScriptMgr.PushValue(L, obj.TodayStartTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TodayEndTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DalmaCard obj = (DalmaCard)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name TodayEndTime");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index TodayEndTime on a nil value");
			}
		}

		// Same receiver check as TodayStartTime; the error text names TodayEndTime so the Lua
		// traceback points at the field actually read.
		LuaScriptMgr.PushValue(L, obj.TodayEndTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RankItems(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DalmaCard obj = (DalmaCard)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name RankItems");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index RankItems on a nil value");
			}
		}

		// RankItems is an array property, so it goes through PushArray like dimesion_counts, and
		// Lua receives the array the property returns at the time of the read.
		LuaScriptMgr.PushArray(L, obj.RankItems);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LastRequestCheckRound(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DalmaCard obj = (DalmaCard)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name LastRequestCheckRound");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index LastRequestCheckRound on a nil value");
			}
		}

		// Read-only from Lua; LastRequestCheckRound changes only through DalmaCard's own members,
		// never through this binding.
		LuaScriptMgr.Push(L, obj.LastRequestCheckRound);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LastRequestCheckAnswer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DalmaCard obj = (DalmaCard)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name LastRequestCheckAnswer");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index LastRequestCheckAnswer on a nil value");
			}
		}

		// Another array-valued property, pushed with PushArray; its setter slot is null, so Lua
		// code cannot replace the array itself.
		LuaScriptMgr.PushArray(L, obj.LastRequestCheckAnswer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsLastRequestCheckCorrect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DalmaCard obj = (DalmaCard)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name IsLastRequestCheckCorrect");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IsLastRequestCheckCorrect on a nil value");
			}
		}

		// Pushed as a Lua boolean through the bool overload of Push.
		LuaScriptMgr.Push(L, obj.IsLastRequestCheckCorrect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PrepareSeconds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DalmaCard obj = (DalmaCard)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name PrepareSeconds");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index PrepareSeconds on a nil value");
			}
		}

		// Each instance getter repeats the same receiver check; when adding a field, copy the
		// pattern and change both error strings so the message names the new member.
		LuaScriptMgr.Push(L, obj.PrepareSeconds);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PrepareTicks(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DalmaCard obj = (DalmaCard)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name PrepareTicks");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index PrepareTicks on a nil value");
			}
		}

		// Evaluated on every read, so a value that depends on time or on server data is current as
		// of the moment Lua indexes the field.
		LuaScriptMgr.Push(L, obj.PrepareTicks);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DailyStartTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DalmaCard obj = (DalmaCard)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name DailyStartTime");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index DailyStartTime on a nil value");
			}
		}

		// Read through the instance in slot 1 like the other instance getters, and read-only from
		// Lua.
		LuaScriptMgr.Push(L, obj.DailyStartTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DailyEndTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DalmaCard obj = (DalmaCard)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name DailyEndTime");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index DailyEndTime on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.DailyEndTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SelectSeconds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DalmaCard obj = (DalmaCard)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name SelectSeconds");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index SelectSeconds on a nil value");
			}
		}

		// SelectSeconds and SelectTicks are separate properties, each read independently from the
		// object; neither getter derives one from the other.
		LuaScriptMgr.Push(L, obj.SelectSeconds);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SelectTicks(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DalmaCard obj = (DalmaCard)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name SelectTicks");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index SelectTicks on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SelectTicks);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RoundTicks(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DalmaCard obj = (DalmaCard)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name RoundTicks");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index RoundTicks on a nil value");
			}
		}

		// Read-only here; RoundTicks cannot be set through this binding.
		LuaScriptMgr.Push(L, obj.RoundTicks);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Round(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DalmaCard obj = (DalmaCard)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name Round");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index Round on a nil value");
			}
		}

		// Round is read fresh from the object on each access rather than cached by the wrapper, so
		// Lua sees the value the property returns at that moment.
		LuaScriptMgr.Push(L, obj.Round);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsInSelectingTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DalmaCard obj = (DalmaCard)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name IsInSelectingTime");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IsInSelectingTime on a nil value");
			}
		}

		// Pushed as a Lua boolean; scripts polling this field see the property's current result on
		// each read.
		LuaScriptMgr.Push(L, obj.IsInSelectingTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MsToSelectEnd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DalmaCard obj = (DalmaCard)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name MsToSelectEnd");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index MsToSelectEnd on a nil value");
			}
		}

		// MsToSelectEnd and MsToNextSelect are separate properties, each read on every access.
		LuaScriptMgr.Push(L, obj.MsToSelectEnd);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MsToNextSelect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DalmaCard obj = (DalmaCard)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name MsToNextSelect");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index MsToNextSelect on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MsToNextSelect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FastestTimeMs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DalmaCard obj = (DalmaCard)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name FastestTimeMs");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index FastestTimeMs on a nil value");
			}
		}

		// Each FastestTime* field is a separate property read, so reading the four fields one
		// after another makes four independent calls into the object.
		LuaScriptMgr.Push(L, obj.FastestTimeMs);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FastestTimePlayer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DalmaCard obj = (DalmaCard)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name FastestTimePlayer");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index FastestTimePlayer on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.FastestTimePlayer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FastestTimePlayerHead(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DalmaCard obj = (DalmaCard)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name FastestTimePlayerHead");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index FastestTimePlayerHead on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.FastestTimePlayerHead);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FastestTimePlayerServer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DalmaCard obj = (DalmaCard)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name FastestTimePlayerServer");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index FastestTimePlayerServer on a nil value");
			}
		}

		// Same receiver check as the other instance getters; on success exactly one value is
		// pushed.
		LuaScriptMgr.Push(L, obj.FastestTimePlayerServer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxCorrectRoundNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DalmaCard obj = (DalmaCard)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name MaxCorrectRoundNum");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index MaxCorrectRoundNum on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MaxCorrectRoundNum);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxCorrectRoundPlayer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DalmaCard obj = (DalmaCard)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name MaxCorrectRoundPlayer");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index MaxCorrectRoundPlayer on a nil value");
			}
		}

		// Like the FastestTime* fields, the MaxCorrectRound* fields are read one property per
		// access.
		LuaScriptMgr.Push(L, obj.MaxCorrectRoundPlayer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxCorrectRoundPlayerHead(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DalmaCard obj = (DalmaCard)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name MaxCorrectRoundPlayerHead");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index MaxCorrectRoundPlayerHead on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MaxCorrectRoundPlayerHead);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxCorrectRoundPlayerServer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DalmaCard obj = (DalmaCard)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name MaxCorrectRoundPlayerServer");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index MaxCorrectRoundPlayerServer on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MaxCorrectRoundPlayerServer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MyFastestTimeMs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DalmaCard obj = (DalmaCard)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name MyFastestTimeMs");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index MyFastestTimeMs on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MyFastestTimeMs);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MyLastRank(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DalmaCard obj = (DalmaCard)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name MyLastRank");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index MyLastRank on a nil value");
			}
		}

		// The My* fields follow the same getter pattern; none of them has a setter in the fields
		// table.
		LuaScriptMgr.Push(L, obj.MyLastRank);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MyBeatPercent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DalmaCard obj = (DalmaCard)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name MyBeatPercent");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index MyBeatPercent on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MyBeatPercent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MyCorrectRound(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DalmaCard obj = (DalmaCard)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name MyCorrectRound");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index MyCorrectRound on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MyCorrectRound);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MyLatestTimeMs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DalmaCard obj = (DalmaCard)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name MyLatestTimeMs");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index MyLatestTimeMs on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MyLatestTimeMs);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsLastRoundCorrect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DalmaCard obj = (DalmaCard)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name IsLastRoundCorrect");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IsLastRoundCorrect on a nil value");
			}
		}

		// Last getter in the table; every instance getter ends by pushing one value and returning
		// 1.
		LuaScriptMgr.Push(L, obj.IsLastRoundCorrect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dimesion_counts(IntPtr L)
	{
		// For field assignment Lua's __newindex passes table, key and value, so the new value sits
		// at stack slot 3. GetArrayNumber<int> converts it to a new int array that replaces the
		// static array outright rather than editing its elements. Returning 0 means no results.
		DalmaCard.dimesion_counts = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		// Slot 1 is the receiver, so obj:Init() passes one argument and passes the check.
		// obj.Init() with a dot omits the receiver, gives 0 arguments and fails here before any
		// object is touched.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf checks that slot 1 holds a DalmaCard and uses the given name in its
		// error text when it does not.
		DalmaCard obj = (DalmaCard)LuaScriptMgr.GetNetObjectSelf(L, 1, "DalmaCard");
		obj.Init();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNumDimesionValues(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DalmaCard obj = (DalmaCard)LuaScriptMgr.GetNetObjectSelf(L, 1, "DalmaCard");
		// Lua numbers arrive as double, and the cast to int truncates toward zero: 2.9 becomes 2
		// and -1.5 becomes -1. Lua callers therefore get no rounding.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int[] o = obj.GetNumDimesionValues(arg0);
		// The returned int array is pushed as the single result; the method's return value of 1
		// reports that count to Lua.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SelectValidIndices(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		DalmaCard obj = (DalmaCard)LuaScriptMgr.GetNetObjectSelf(L, 1, "DalmaCard");
		// No arguments besides the receiver; the argument check above guarantees nothing extra was
		// passed.
		int[] o = obj.SelectValidIndices();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SelectValidNums(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		DalmaCard obj = (DalmaCard)LuaScriptMgr.GetNetObjectSelf(L, 1, "DalmaCard");
		// Same shape as SelectValidIndices, but pushes the array SelectValidNums returns.
		int[] o = obj.SelectValidNums();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckValidByNum(IntPtr L)
	{
		// Four slots: the receiver plus three numbers. Slots 2, 3 and 4 map in order to arg0, arg1
		// and arg2, so callers must pass them in the method's parameter order.
		LuaScriptMgr.CheckArgsCount(L, 4);
		DalmaCard obj = (DalmaCard)LuaScriptMgr.GetNetObjectSelf(L, 1, "DalmaCard");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		// Each number was truncated to int before this call, so a Lua value such as 3.7 is checked
		// as 3.
		bool o = obj.CheckValidByNum(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckValidByIndex(IntPtr L)
	{
		// Same argument layout as CheckValidByNum: the receiver plus three numbers, each truncated
		// to int.
		LuaScriptMgr.CheckArgsCount(L, 4);
		DalmaCard obj = (DalmaCard)LuaScriptMgr.GetNetObjectSelf(L, 1, "DalmaCard");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		bool o = obj.CheckValidByIndex(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNum(IntPtr L)
	{
		// Receiver plus one number; GetNum's int result is pushed as a Lua number.
		LuaScriptMgr.CheckArgsCount(L, 2);
		DalmaCard obj = (DalmaCard)LuaScriptMgr.GetNetObjectSelf(L, 1, "DalmaCard");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetNum(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateToDayStartTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		DalmaCard obj = (DalmaCard)LuaScriptMgr.GetNetObjectSelf(L, 1, "DalmaCard");
		// Returns 0 because UpdateToDayStartTime produces nothing for Lua; any effect stays inside
		// the object.
		obj.UpdateToDayStartTime();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestGetCards(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		DalmaCard obj = (DalmaCard)LuaScriptMgr.GetNetObjectSelf(L, 1, "DalmaCard");
		// Only forwards the call; this binding neither waits for nor links any later
		// OnProtoGetCards call.
		obj.RequestGetCards();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnProtoGetCards(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DalmaCard obj = (DalmaCard)LuaScriptMgr.GetNetObjectSelf(L, 1, "DalmaCard");
		// GetNetObject checks slot 2 against ProtoDalmaCardGetCards before the cast, so the
		// protocol object Lua passes must be a wrapped instance of that type.
		ProtoDalmaCardGetCards arg0 = (ProtoDalmaCardGetCards)LuaScriptMgr.GetNetObject(L, 2, typeof(ProtoDalmaCardGetCards));
		obj.OnProtoGetCards(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestValidateResult(IntPtr L)
	{
		// Receiver plus three numbers, each truncated to int, in the same order as
		// RequestValidateResult's parameters. The call pushes nothing back.
		LuaScriptMgr.CheckArgsCount(L, 4);
		DalmaCard obj = (DalmaCard)LuaScriptMgr.GetNetObjectSelf(L, 1, "DalmaCard");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.RequestValidateResult(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnProtoValidateResult(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DalmaCard obj = (DalmaCard)LuaScriptMgr.GetNetObjectSelf(L, 1, "DalmaCard");
		// Same pattern as OnProtoGetCards, with slot 2 checked against
		// ProtoDalmaCardValidateResult instead.
		ProtoDalmaCardValidateResult arg0 = (ProtoDalmaCardValidateResult)LuaScriptMgr.GetNetObject(L, 2, typeof(ProtoDalmaCardValidateResult));
		obj.OnProtoValidateResult(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowRewards(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		DalmaCard obj = (DalmaCard)LuaScriptMgr.GetNetObjectSelf(L, 1, "DalmaCard");
		// Receiver only; nothing is returned to Lua.
		obj.ShowRewards();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestGetRankList(IntPtr L)
	{
		// Three slots: the receiver plus two numbers, truncated to int and passed in order as arg0
		// and arg1.
		LuaScriptMgr.CheckArgsCount(L, 3);
		DalmaCard obj = (DalmaCard)LuaScriptMgr.GetNetObjectSelf(L, 1, "DalmaCard");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.RequestGetRankList(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ForceSetRoundTimes(IntPtr L)
	{
		// Receiver plus three numbers, truncated to int. ForceSetRoundTimes pushes no result, so
		// Lua reads any changed values back through the getters above.
		LuaScriptMgr.CheckArgsCount(L, 4);
		DalmaCard obj = (DalmaCard)LuaScriptMgr.GetNetObjectSelf(L, 1, "DalmaCard");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.ForceSetRoundTimes(arg0, arg1, arg2);
		return 0;
	}
}
