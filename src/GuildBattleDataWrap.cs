/*
 * Exposes the GuildBattleData class to Lua scripts. Register binds Lua-visible method and field
 * names to static callbacks. Each callback reads its arguments off the Lua stack, calls the
 * matching GuildBattleData member, pushes any result back, and returns how many values it pushed.
 * Instance getters and setters find their target object at stack index 1 and raise a Lua error
 * when it does not resolve, picking the message by whether that slot holds a table. Method
 * callbacks check the exact argument count, self included, before converting anything, so Lua must
 * call them with colon syntax.
 */
using System;
using LuaInterface;

public class GuildBattleDataWrap
{
	/// <summary>
	/// Builds the method table and the field table, then passes both with the wrapped type to
	/// RegisterLib. This must run on a Lua state before any script touches GuildBattleData. In each
	/// entry the string is the name Lua sees and the delegate is the callback that runs.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Every entry maps one Lua name to one static callback below. The "New" entry is the
		// constructor, so Lua creates instances through GuildBattleData.New rather than through
		// any C# constructor name.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetMySelfData", SetMySelfData),
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("OpenGuildBattleField", OpenGuildBattleField),
			new LuaMethod("SetEnemyGuild", SetEnemyGuild),
			new LuaMethod("CanEnterBattleField", CanEnterBattleField),
			new LuaMethod("PrepareResultData", PrepareResultData),
			new LuaMethod("GetGuessReward", GetGuessReward),
			new LuaMethod("BattleOveredToday", BattleOveredToday),
			new LuaMethod("ConfigReward", ConfigReward),
			new LuaMethod("GetRule", GetRule),
			new LuaMethod("GetGuildByID", GetGuildByID),
			new LuaMethod("GetGuessGuild", GetGuessGuild),
			new LuaMethod("GetGuessState", GetGuessState),
			new LuaMethod("GetFinalGuessState", GetFinalGuessState),
			new LuaMethod("GetLineState", GetLineState),
			new LuaMethod("ActiveGuildCount", ActiveGuildCount),
			new LuaMethod("RequestBaseInfo", RequestBaseInfo),
			new LuaMethod("RequestGuildBattleInfo", RequestGuildBattleInfo),
			new LuaMethod("RequestFreshSupportInfo", RequestFreshSupportInfo),
			new LuaMethod("RequestGuess", RequestGuess),
			new LuaMethod("RequestEndBattle", RequestEndBattle),
			new LuaMethod("DealServerMessage", DealServerMessage),
			new LuaMethod("GetBattleMsg", GetBattleMsg),
			new LuaMethod("RequestQuiteBattleField", RequestQuiteBattleField),
			new LuaMethod("New", _CreateGuildBattleData),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each field has a getter and an optional setter, and a null setter leaves the field
		// read-only from Lua. Only EnterFieldErrorMsg, HaveNewPlayer, StartTime, IsRequesting and
		// NeedOpenGuildBattleField accept assignment. The first four entries read static members
		// of GuildBattleData rather than instance state.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("MaxGuildNum", get_MaxGuildNum, null),
			new LuaField("LineDark", get_LineDark, null),
			new LuaField("LineDotted", get_LineDotted, null),
			new LuaField("LineLight", get_LineLight, null),
			new LuaField("EnterFieldErrorMsg", get_EnterFieldErrorMsg, set_EnterFieldErrorMsg),
			new LuaField("StartTimeData", get_StartTimeData, null),
			new LuaField("ID", get_ID, null),
			new LuaField("HaveNewPlayer", get_HaveNewPlayer, set_HaveNewPlayer),
			new LuaField("HasGotData", get_HasGotData, null),
			new LuaField("StartTime", get_StartTime, set_StartTime),
			new LuaField("IsRequesting", get_IsRequesting, set_IsRequesting),
			new LuaField("LastChampionName", get_LastChampionName, null),
			new LuaField("IsFightMember", get_IsFightMember, null),
			new LuaField("ActiveRank", get_ActiveRank, null),
			new LuaField("ActivePoint", get_ActivePoint, null),
			new LuaField("MySelf", get_MySelf, null),
			new LuaField("EnemyGuildItem", get_EnemyGuildItem, null),
			new LuaField("MyGuildData", get_MyGuildData, null),
			new LuaField("GuildItems", get_GuildItems, null),
			new LuaField("SortedGuilds", get_SortedGuilds, null),
			new LuaField("Date", get_Date, null),
			new LuaField("BattleTitle", get_BattleTitle, null),
			new LuaField("Rewards", get_Rewards, null),
			new LuaField("GroupedGuilds", get_GroupedGuilds, null),
			new LuaField("ChampionGuild", get_ChampionGuild, null),
			new LuaField("BattleFighting", get_BattleFighting, null),
			new LuaField("NeedOpenGuildBattleField", get_NeedOpenGuildBattleField, set_NeedOpenGuildBattleField),
			new LuaField("FirstKillerID", get_FirstKillerID, null),
			new LuaField("BattleFieldEnd", get_BattleFieldEnd, null),
		};

		// Registers the library under the Lua name "GuildBattleData" with both tables, naming
		// object as the base type.
		LuaScriptMgr.RegisterLib(L, "GuildBattleData", typeof(GuildBattleData), regs, fields, typeof(object));
	}

	/// <summary>
	/// Lua constructor callback. The attribute lets this static method be handed to native Lua as a
	/// LuaCSFunction.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGuildBattleData(IntPtr L)
	{
		// Counts the values Lua passed. The constructor accepts none, so GuildBattleData.New()
		// yields one new object. GuildBattleData:New() passes the class table as an argument,
		// which makes count 1 and takes the error branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			GuildBattleData obj = new GuildBattleData();
			LuaScriptMgr.PushObject(L, obj);
			// Returning 1 tells Lua that one value, the new object, sits on the stack as the
			// call's result.
			return 1;
		}
		else
		{
			// In the Lua C API luaL_error raises an error and does not return normally, so the
			// script sees the error message rather than an empty result.
			LuaDLL.luaL_error(L, "invalid arguments to method: GuildBattleData.New");
			return 0;
		}
	}

	/// <summary>
	/// Pushes the Type cached in classType, so Lua can get the reflection type without holding an
	/// instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// This static getter reads GuildBattleData.MaxGuildNum directly. It needs no object and no
	/// null check, so it gives the same value whether Lua indexes the class table or an instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxGuildNum(IntPtr L)
	{
		LuaScriptMgr.Push(L, GuildBattleData.MaxGuildNum);
		return 1;
	}

	/// <summary>
	/// LineDark, LineDotted and LineLight below all follow the same static pattern. Each pushes a
	/// value read off the type itself.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LineDark(IntPtr L)
	{
		LuaScriptMgr.Push(L, GuildBattleData.LineDark);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LineDotted(IntPtr L)
	{
		LuaScriptMgr.Push(L, GuildBattleData.LineDotted);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LineLight(IntPtr L)
	{
		LuaScriptMgr.Push(L, GuildBattleData.LineLight);
		return 1;
	}

	/// <summary>
	/// This is the instance getter pattern shared by every non-static field below. Slot 1 holds
	/// whatever Lua indexed. GetLuaObject fetches it, and the code casts it to GuildBattleData.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EnterFieldErrorMsg(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildBattleData obj = (GuildBattleData)o;

		// A null here means slot 1 did not resolve to an instance. A table, such as the
		// GuildBattleData class table itself, is reported as an unknown member. Any other value,
		// typically nil, gets a message worded like Lua's own index error.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EnterFieldErrorMsg");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EnterFieldErrorMsg on a nil value");
			}
		}

		// The push relies on luaL_error not returning, as in the Lua C API, so it only runs with a
		// real object. One value goes back to Lua.
		LuaScriptMgr.Push(L, obj.EnterFieldErrorMsg);
		return 1;
	}

	/// <summary>
	/// Instance getter for StartTimeData.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StartTimeData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildBattleData obj = (GuildBattleData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name StartTimeData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index StartTimeData on a nil value");
			}
		}

		// StartTimeData is sent through PushValue, not the Push used for scalar fields or the
		// PushObject used for object members, so its conversion follows PushValue.
		LuaScriptMgr.PushValue(L, obj.StartTimeData);
		return 1;
	}

	/// <summary>
	/// Reads the instance ID, with the same missing-object handling as the getter above.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildBattleData obj = (GuildBattleData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ID);
		return 1;
	}

	/// <summary>
	/// The HaveNewPlayer getter is paired with set_HaveNewPlayer, so scripts can both read and
	/// assign this flag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HaveNewPlayer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildBattleData obj = (GuildBattleData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HaveNewPlayer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HaveNewPlayer on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.HaveNewPlayer);
		return 1;
	}

	/// <summary>
	/// HasGotData has no setter, so Lua can only read it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasGotData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildBattleData obj = (GuildBattleData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HasGotData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HasGotData on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.HasGotData);
		return 1;
	}

	/// <summary>
	/// StartTime is readable here and writable through set_StartTime, which truncates the assigned
	/// number to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StartTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildBattleData obj = (GuildBattleData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name StartTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index StartTime on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.StartTime);
		return 1;
	}

	/// <summary>
	/// IsRequesting is also writable from Lua through set_IsRequesting.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsRequesting(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildBattleData obj = (GuildBattleData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsRequesting");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsRequesting on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsRequesting);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LastChampionName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildBattleData obj = (GuildBattleData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LastChampionName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LastChampionName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.LastChampionName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsFightMember(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildBattleData obj = (GuildBattleData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsFightMember");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsFightMember on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsFightMember);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActiveRank(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildBattleData obj = (GuildBattleData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ActiveRank");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActiveRank on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ActiveRank);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActivePoint(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildBattleData obj = (GuildBattleData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ActivePoint");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActivePoint on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ActivePoint);
		return 1;
	}

	/// <summary>
	/// MySelf and the other object-valued members from here on go out through PushObject instead of
	/// Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MySelf(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildBattleData obj = (GuildBattleData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MySelf");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MySelf on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.MySelf);
		return 1;
	}

	/// <summary>
	/// EnemyGuildItem is read-only from Lua. SetEnemyGuild is the registered method that takes a
	/// GuildBattleItem.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EnemyGuildItem(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildBattleData obj = (GuildBattleData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EnemyGuildItem");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EnemyGuildItem on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.EnemyGuildItem);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MyGuildData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildBattleData obj = (GuildBattleData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MyGuildData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MyGuildData on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.MyGuildData);
		return 1;
	}

	/// <summary>
	/// GuildItems is pushed as one object, not converted element by element.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GuildItems(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildBattleData obj = (GuildBattleData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GuildItems");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GuildItems on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.GuildItems);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SortedGuilds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildBattleData obj = (GuildBattleData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SortedGuilds");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SortedGuilds on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.SortedGuilds);
		return 1;
	}

	/// <summary>
	/// Date is a plain pushed value read from the instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Date(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildBattleData obj = (GuildBattleData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Date");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Date on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Date);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BattleTitle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildBattleData obj = (GuildBattleData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BattleTitle");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BattleTitle on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.BattleTitle);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Rewards(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildBattleData obj = (GuildBattleData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Rewards");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Rewards on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.Rewards);
		return 1;
	}

	/// <summary>
	/// Instance getter for GroupedGuilds.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GroupedGuilds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildBattleData obj = (GuildBattleData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GroupedGuilds");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GroupedGuilds on a nil value");
			}
		}

		// GroupedGuilds is the only field pushed with PushArray, the same call GetGuessGuild uses
		// for its GuildBattleItem[] result.
		LuaScriptMgr.PushArray(L, obj.GroupedGuilds);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChampionGuild(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildBattleData obj = (GuildBattleData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ChampionGuild");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ChampionGuild on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.ChampionGuild);
		return 1;
	}

	/// <summary>
	/// BattleFighting is read-only from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BattleFighting(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildBattleData obj = (GuildBattleData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BattleFighting");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BattleFighting on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.BattleFighting);
		return 1;
	}

	/// <summary>
	/// NeedOpenGuildBattleField is readable here and assignable through
	/// set_NeedOpenGuildBattleField.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NeedOpenGuildBattleField(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildBattleData obj = (GuildBattleData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NeedOpenGuildBattleField");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NeedOpenGuildBattleField on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.NeedOpenGuildBattleField);
		return 1;
	}

	/// <summary>
	/// FirstKillerID is pushed with Push and is read-only.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FirstKillerID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildBattleData obj = (GuildBattleData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FirstKillerID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FirstKillerID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.FirstKillerID);
		return 1;
	}

	/// <summary>
	/// BattleFieldEnd is the last instance getter. Like the others, it errors when slot 1 is not a
	/// GuildBattleData.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BattleFieldEnd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildBattleData obj = (GuildBattleData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BattleFieldEnd");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BattleFieldEnd on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.BattleFieldEnd);
		return 1;
	}

	/// <summary>
	/// This is the setter pattern. Lua assigns with the object at index 1, the field name at index
	/// 2 and the new value at index 3, which is why the value is read from slot 3. Setters return 0
	/// because an assignment produces no values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EnterFieldErrorMsg(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildBattleData obj = (GuildBattleData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EnterFieldErrorMsg");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EnterFieldErrorMsg on a nil value");
			}
		}

		// GetString converts slot 3 to the string stored as the error message.
		obj.EnterFieldErrorMsg = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// GetBoolean converts slot 3 before it is stored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HaveNewPlayer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildBattleData obj = (GuildBattleData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HaveNewPlayer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HaveNewPlayer on a nil value");
			}
		}

		obj.HaveNewPlayer = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for StartTime.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_StartTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildBattleData obj = (GuildBattleData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name StartTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index StartTime on a nil value");
			}
		}

		// GetNumber yields a double, and the cast truncates toward zero, so assigning 1700.9
		// stores 1700 and -2.5 stores -2. Under C#'s unchecked conversion, a double outside int's
		// range gives an unspecified value.
		obj.StartTime = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Lets scripts assign IsRequesting from a boolean at slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsRequesting(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildBattleData obj = (GuildBattleData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsRequesting");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsRequesting on a nil value");
			}
		}

		obj.IsRequesting = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Lets scripts assign NeedOpenGuildBattleField from a boolean at slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_NeedOpenGuildBattleField(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildBattleData obj = (GuildBattleData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NeedOpenGuildBattleField");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NeedOpenGuildBattleField on a nil value");
			}
		}

		obj.NeedOpenGuildBattleField = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// This is the method wrapper pattern. CheckArgsCount counts self, so
	/// data:SetMySelfData(member) passes exactly 2 values. The dot form data.SetMySelfData(member)
	/// passes 1 and fails the check before anything is read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMySelfData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetNetObjectSelf takes the instance from slot 1, with the type name used for its error
		// text. GetNetObject then converts slot 2 to GuildBattleMemberData.
		GuildBattleData obj = (GuildBattleData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildBattleData");
		GuildBattleMemberData arg0 = (GuildBattleMemberData)LuaScriptMgr.GetNetObject(L, 2, typeof(GuildBattleMemberData));
		obj.SetMySelfData(arg0);
		return 0;
	}

	/// <summary>
	/// Takes only self and forwards to Dispose, returning nothing to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildBattleData obj = (GuildBattleData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildBattleData");
		obj.Dispose();
		return 0;
	}

	/// <summary>
	/// Hands the IEnumerator from OpenGuildBattleField to Lua as one value. This wrapper does not
	/// iterate it, so advancing it is up to whoever receives it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenGuildBattleField(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildBattleData obj = (GuildBattleData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildBattleData");
		System.Collections.IEnumerator o = obj.OpenGuildBattleField();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Needs self plus one GuildBattleItem converted from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEnemyGuild(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GuildBattleData obj = (GuildBattleData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildBattleData");
		GuildBattleItem arg0 = (GuildBattleItem)LuaScriptMgr.GetNetObject(L, 2, typeof(GuildBattleItem));
		obj.SetEnemyGuild(arg0);
		return 0;
	}

	/// <summary>
	/// Returns the bool from CanEnterBattleField as a single Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanEnterBattleField(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildBattleData obj = (GuildBattleData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildBattleData");
		bool o = obj.CanEnterBattleField();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The returned List is pushed with PushObject, unlike the array results, which use PushArray.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PrepareResultData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildBattleData obj = (GuildBattleData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildBattleData");
		System.Collections.Generic.List<GuildBattleMemberData> o = obj.PrepareResultData();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the ItemData from GetGuessReward as an object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGuessReward(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildBattleData obj = (GuildBattleData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildBattleData");
		ItemData o = obj.GetGuessReward();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BattleOveredToday(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildBattleData obj = (GuildBattleData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildBattleData");
		bool o = obj.BattleOveredToday();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Calls ConfigReward with no arguments besides self, and pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ConfigReward(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildBattleData obj = (GuildBattleData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildBattleData");
		obj.ConfigReward();
		return 0;
	}

	/// <summary>
	/// Returns the rule text from GetRule as a Lua string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRule(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildBattleData obj = (GuildBattleData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildBattleData");
		string o = obj.GetRule();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes self and one numeric guild ID.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGuildByID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GuildBattleData obj = (GuildBattleData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildBattleData");
		// The ID arrives as a Lua number and is truncated to int, so 12 and 12.9 both look up
		// guild 12.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		GuildBattleItem o = obj.GetGuildByID(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// The GuildBattleItem[] result is pushed with PushArray.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGuessGuild(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GuildBattleData obj = (GuildBattleData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildBattleData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		GuildBattleItem[] o = obj.GetGuessGuild(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	/// <summary>
	/// Takes one int argument truncated from a Lua number and returns the int state as one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGuessState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GuildBattleData obj = (GuildBattleData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildBattleData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetGuessState(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes only self, unlike GetGuessState, and pushes one int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFinalGuessState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildBattleData obj = (GuildBattleData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildBattleData");
		int o = obj.GetFinalGuessState();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Passes a truncated int index and pushes the int result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLineState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GuildBattleData obj = (GuildBattleData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildBattleData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetLineState(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the count from ActiveGuildCount.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ActiveGuildCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildBattleData obj = (GuildBattleData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildBattleData");
		int o = obj.ActiveGuildCount();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes only self and returns no values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestBaseInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildBattleData obj = (GuildBattleData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildBattleData");
		obj.RequestBaseInfo();
		return 0;
	}

	/// <summary>
	/// Needs self plus one value, which GetBoolean converts before the call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestGuildBattleInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GuildBattleData obj = (GuildBattleData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildBattleData");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.RequestGuildBattleInfo(arg0);
		return 0;
	}

	/// <summary>
	/// Forwards to RequestFreshSupportInfo with no arguments and pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestFreshSupportInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildBattleData obj = (GuildBattleData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildBattleData");
		obj.RequestFreshSupportInfo();
		return 0;
	}

	/// <summary>
	/// The single numeric argument is truncated to int before RequestGuess runs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestGuess(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GuildBattleData obj = (GuildBattleData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildBattleData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.RequestGuess(arg0);
		return 0;
	}

	/// <summary>
	/// Like RequestGuess, it truncates slot 2 to int and returns nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestEndBattle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GuildBattleData obj = (GuildBattleData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildBattleData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.RequestEndBattle(arg0);
		return 0;
	}

	/// <summary>
	/// Needs exactly three values: self, a number truncated to int, and a value at slot 3 that
	/// GetNetObject converts to JSONObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DealServerMessage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		GuildBattleData obj = (GuildBattleData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildBattleData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		JSONObject arg1 = (JSONObject)LuaScriptMgr.GetNetObject(L, 3, typeof(JSONObject));
		obj.DealServerMessage(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// The C# out parameter becomes a second Lua return value, as in local ok, msg =
	/// data:GetBattleMsg(). The bool is pushed first and the string second, so Lua receives them in
	/// that order, and the function returns 2. arg0 starts as null and ends with whatever
	/// GetBattleMsg assigns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBattleMsg(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GuildBattleData obj = (GuildBattleData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildBattleData");
		string arg0 = null;
		bool o = obj.GetBattleMsg(out arg0);
		LuaScriptMgr.Push(L, o);
		LuaScriptMgr.Push(L, arg0);
		return 2;
	}

	/// <summary>
	/// Takes only self and forwards to RequestQuiteBattleField with no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestQuiteBattleField(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildBattleData obj = (GuildBattleData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildBattleData");
		obj.RequestQuiteBattleField();
		return 0;
	}

	/// <summary>
	/// Holds the Type that GetClassType pushes, set once when the class's static fields initialize.
	/// </summary>
	static Type classType = typeof(GuildBattleData);
}
