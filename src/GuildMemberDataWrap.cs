/*
 * Lets Lua scripts create and use GuildMemberData objects by binding its constructors, methods and
 * properties to C# callbacks. Each callback reads its arguments from the Lua stack and pushes its
 * results back. Register passes the method and field tables to LuaScriptMgr.RegisterLib under the
 * Lua name GuildMemberData, so it must run before any script uses that name. Instance callbacks
 * find their object in stack slot 1 and share one null guard that turns a missing object into a
 * Lua error. Static fields such as SortType and ReversedOrder are read and written on the class
 * itself, so every instance shares them.
 */
using System;
using LuaInterface;
using System.Collections.Generic;

/// <summary>
/// Keeps no per-object state of its own: every callback works on the class's static members or on
/// the GuildMemberData it finds on the Lua stack.
/// </summary>
public class GuildMemberDataWrap
{
	/// <summary>
	/// Maps Lua-visible method names to callbacks. "New" is the Lua name for the constructor
	/// callback, and GetClassType lets scripts get the wrapped System.Type.
	/// </summary>
	static LuaMethod[] methods = new LuaMethod[]
	{
		new LuaMethod("CompareTo", CompareTo),
		new LuaMethod("Dispose", Dispose),
		new LuaMethod("RequestReplacePos", RequestReplacePos),
		new LuaMethod("RequestDisMissGuild", RequestDisMissGuild),
		new LuaMethod("RequestLeaveGuild", RequestLeaveGuild),
		new LuaMethod("New", _CreateGuildMemberData),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Each entry pairs a Lua field name with a getter and an optional setter. A null third slot
	/// leaves that field with no write path from Lua. To make a field writable, add a set_ callback
	/// and put it in that slot.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("Pos_Boss", get_Pos_Boss, null),
		new LuaField("Pos_Vice_Boss", get_Pos_Vice_Boss, null),
		new LuaField("Pos_Admin", get_Pos_Admin, null),
		new LuaField("Pos_Normal", get_Pos_Normal, null),
		new LuaField("SortTypeDefault", get_SortTypeDefault, null),
		new LuaField("SortTypeLevel", get_SortTypeLevel, null),
		new LuaField("SortTypeCombatPower", get_SortTypeCombatPower, null),
		new LuaField("SortTypeIdentity", get_SortTypeIdentity, null),
		new LuaField("SortTypeContribute", get_SortTypeContribute, null),
		new LuaField("SortLastOnline", get_SortLastOnline, null),
		new LuaField("SortType", get_SortType, set_SortType),
		new LuaField("ReversedOrder", get_ReversedOrder, set_ReversedOrder),
		new LuaField("IsRequesting", get_IsRequesting, set_IsRequesting),
		new LuaField("FellowNum", get_FellowNum, null),
		new LuaField("TeamFellows", get_TeamFellows, set_TeamFellows),
		new LuaField("PosFunc", get_PosFunc, null),
		new LuaField("ID", get_ID, null),
		new LuaField("Name", get_Name, null),
		new LuaField("Level", get_Level, null),
		new LuaField("IconId", get_IconId, null),
		new LuaField("FrameId", get_FrameId, null),
		new LuaField("AreaCode", get_AreaCode, null),
		new LuaField("Ranking", get_Ranking, null),
		new LuaField("LastOnLine", get_LastOnLine, null),
		new LuaField("Contribution", get_Contribution, set_Contribution),
		new LuaField("OnLine", get_OnLine, null),
		new LuaField("InvitationCode", get_InvitationCode, null),
		new LuaField("VIPLevel", get_VIPLevel, null),
		new LuaField("CombatPower", get_CombatPower, null),
		new LuaField("Honour", get_Honour, set_Honour),
		new LuaField("HonourRank", get_HonourRank, set_HonourRank),
		new LuaField("TrainEndTime", get_TrainEndTime, set_TrainEndTime),
		new LuaField("BeAcceleratedCount", get_BeAcceleratedCount, set_BeAcceleratedCount),
		new LuaField("CurrentHonourData", get_CurrentHonourData, null),
		new LuaField("HonourDic", get_HonourDic, set_HonourDic),
		new LuaField("Position", get_Position, set_Position),
		new LuaField("PositionName", get_PositionName, null),
		new LuaField("LastTimeOnLine", get_LastTimeOnLine, null),
	};

	/// <summary>
	/// Reads the two tables built by the static initializers above; C# runs those initializers
	/// before Register first touches them. Object is passed as the base type of the registered
	/// class.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "GuildMemberData", typeof(GuildMemberData), methods, fields, typeof(object));
	}

	/// <summary>
	/// Type object that GetClassType pushes to Lua.
	/// </summary>
	static Type classType = typeof(GuildMemberData);

	/// <summary>
	/// Constructor behind GuildMemberData.New. It picks an overload from the argument count and the
	/// type in slot 1. One JSONObject builds from JSON, and one number builds from a long. Any
	/// other count or type, including zero or two arguments, raises a Lua error. The JSONObject
	/// test runs first, so an object argument is never treated as a number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGuildMemberData(IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, which here is the number of
		// arguments passed to New.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(JSONObject)))
		{
			JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 1, typeof(JSONObject));
            GuildMemberData obj = new GuildMemberData(arg0);
			// Pushes the new object and returns 1, so Lua receives exactly one result.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(long)))
		{
			// The number from Lua is cast to long, so any fraction is dropped: New(12.9)
			// constructs with 12.
			long arg0 = (long)LuaScriptMgr.GetNumber(L, 1);
            GuildMemberData obj = new GuildMemberData(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error whose message names the Lua-side call,
			// GuildMemberData.New, so a script author can find the failing line.
			LuaDLL.luaL_error(L, "invalid arguments to method: GuildMemberData.New");
		}

		return 0;
	}

	/// <summary>
	/// Pushes the Type of GuildMemberData as one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Position constants are read from the class, not an instance, so these getters read no stack
	/// slot. They are read-only from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Pos_Boss(IntPtr L)
	{
		LuaScriptMgr.Push(L, GuildMemberData.Pos_Boss);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Pos_Vice_Boss(IntPtr L)
	{
		LuaScriptMgr.Push(L, GuildMemberData.Pos_Vice_Boss);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Pos_Admin(IntPtr L)
	{
		LuaScriptMgr.Push(L, GuildMemberData.Pos_Admin);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Pos_Normal(IntPtr L)
	{
		LuaScriptMgr.Push(L, GuildMemberData.Pos_Normal);
		return 1;
	}

	/// <summary>
	/// Sort type constants, read from the class and exposed read-only. SortType further down is the
	/// writable static.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SortTypeDefault(IntPtr L)
	{
		LuaScriptMgr.Push(L, GuildMemberData.SortTypeDefault);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SortTypeLevel(IntPtr L)
	{
		LuaScriptMgr.Push(L, GuildMemberData.SortTypeLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SortTypeCombatPower(IntPtr L)
	{
		LuaScriptMgr.Push(L, GuildMemberData.SortTypeCombatPower);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SortTypeIdentity(IntPtr L)
	{
		LuaScriptMgr.Push(L, GuildMemberData.SortTypeIdentity);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SortTypeContribute(IntPtr L)
	{
		LuaScriptMgr.Push(L, GuildMemberData.SortTypeContribute);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SortLastOnline(IntPtr L)
	{
		LuaScriptMgr.Push(L, GuildMemberData.SortLastOnline);
		return 1;
	}

	/// <summary>
	/// SortType and ReversedOrder are static on GuildMemberData. Reading them returns the single
	/// value shared by all members. Writing them through set_SortType or set_ReversedOrder changes
	/// it for every instance at once.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SortType(IntPtr L)
	{
		LuaScriptMgr.Push(L, GuildMemberData.SortType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ReversedOrder(IntPtr L)
	{
		LuaScriptMgr.Push(L, GuildMemberData.ReversedOrder);
		return 1;
	}

	/// <summary>
	/// First instance getter. Slot 1 holds the value being indexed. When the lookup yields null,
	/// the guard chooses the message by Lua type. A plain table in slot 1 reports an unknown member
	/// name. Any other type, such as nil, reports indexing a nil value. Every instance getter and
	/// setter below repeats this guard with its own field name, so a wording change must be made in
	/// each copy.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsRequesting(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GuildMemberData o = (GuildMemberData)obj;

		if (o == null)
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

		// The setter reads this property with GetBoolean, so it is pushed as a Lua boolean.
		LuaScriptMgr.Push(L, o.IsRequesting);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FellowNum(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GuildMemberData o = (GuildMemberData)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FellowNum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FellowNum on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.FellowNum);
		return 1;
	}

	/// <summary>
	/// Uses PushObject rather than Push because the value is a List&lt;PlayerActor&gt;, a C#
	/// reference object, not a number, string or boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TeamFellows(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GuildMemberData o = (GuildMemberData)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TeamFellows");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TeamFellows on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, o.TeamFellows);
		return 1;
	}

	/// <summary>
	/// PosFunc is also pushed with PushObject, and the field table gives it no setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PosFunc(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GuildMemberData o = (GuildMemberData)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PosFunc");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PosFunc on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, o.PosFunc);
		return 1;
	}

	/// <summary>
	/// ID has no setter in the field table, so scripts can read it but only C# code can change it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ID(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GuildMemberData o = (GuildMemberData)obj;

		if (o == null)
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

		LuaScriptMgr.Push(L, o.ID);
		return 1;
	}

	/// <summary>
	/// Name and the getters after it up to Ranking follow the same pattern: guard slot 1, push one
	/// value, return 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GuildMemberData o = (GuildMemberData)obj;

		if (o == null)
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

		LuaScriptMgr.Push(L, o.Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Level(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GuildMemberData o = (GuildMemberData)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Level");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Level on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.Level);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IconId(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GuildMemberData o = (GuildMemberData)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IconId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IconId on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.IconId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FrameId(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GuildMemberData o = (GuildMemberData)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FrameId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FrameId on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.FrameId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AreaCode(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GuildMemberData o = (GuildMemberData)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AreaCode");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AreaCode on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.AreaCode);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Ranking(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GuildMemberData o = (GuildMemberData)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Ranking");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Ranking on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.Ranking);
		return 1;
	}

	/// <summary>
	/// LastOnLine and LastTimeOnLine, further down, are separate properties with separate getters,
	/// and both are read-only from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LastOnLine(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GuildMemberData o = (GuildMemberData)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LastOnLine");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LastOnLine on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.LastOnLine);
		return 1;
	}

	/// <summary>
	/// Contribution is one of the few instance fields with a setter; set_Contribution below casts
	/// the incoming number to Int32.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Contribution(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GuildMemberData o = (GuildMemberData)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Contribution");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Contribution on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.Contribution);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnLine(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GuildMemberData o = (GuildMemberData)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnLine");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnLine on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.OnLine);
		return 1;
	}

	/// <summary>
	/// InvitationCode, VIPLevel and CombatPower have no setters, so these getters are their only
	/// Lua access.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InvitationCode(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GuildMemberData o = (GuildMemberData)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name InvitationCode");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index InvitationCode on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.InvitationCode);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VIPLevel(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GuildMemberData o = (GuildMemberData)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name VIPLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index VIPLevel on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.VIPLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CombatPower(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GuildMemberData o = (GuildMemberData)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CombatPower");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CombatPower on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.CombatPower);
		return 1;
	}

	/// <summary>
	/// Honour, HonourRank, TrainEndTime and BeAcceleratedCount are readable and writable. Their
	/// setters, further down, cast the incoming number to each property's integer type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Honour(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GuildMemberData o = (GuildMemberData)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Honour");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Honour on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.Honour);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HonourRank(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GuildMemberData o = (GuildMemberData)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HonourRank");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HonourRank on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.HonourRank);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TrainEndTime(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GuildMemberData o = (GuildMemberData)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TrainEndTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TrainEndTime on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.TrainEndTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BeAcceleratedCount(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GuildMemberData o = (GuildMemberData)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BeAcceleratedCount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BeAcceleratedCount on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.BeAcceleratedCount);
		return 1;
	}

	/// <summary>
	/// CurrentHonourData is pushed as an object and has no setter. HonourDic, next, has one that
	/// replaces the whole dictionary.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentHonourData(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GuildMemberData o = (GuildMemberData)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrentHonourData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentHonourData on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, o.CurrentHonourData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HonourDic(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GuildMemberData o = (GuildMemberData)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HonourDic");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HonourDic on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, o.HonourDic);
		return 1;
	}

	/// <summary>
	/// Position can be set from Lua through set_Position, while PositionName, just below, can only
	/// be read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Position(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GuildMemberData o = (GuildMemberData)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Position");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Position on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.Position);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PositionName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GuildMemberData o = (GuildMemberData)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PositionName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PositionName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.PositionName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LastTimeOnLine(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GuildMemberData o = (GuildMemberData)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LastTimeOnLine");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LastTimeOnLine on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.LastTimeOnLine);
		return 1;
	}

	/// <summary>
	/// Static setter. The new value is read from slot 3, after the table or object in slot 1 and
	/// the field name in slot 2. No guard runs, because the value lives on the class. Assigning 2.5
	/// stores 2, since the cast drops the fraction. It returns 0 because an assignment yields no
	/// results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SortType(IntPtr L)
	{
		GuildMemberData.SortType = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// GetBoolean reads slot 3. Because ReversedOrder is static, one assignment from any script
	/// changes it for all instances.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ReversedOrder(IntPtr L)
	{
		GuildMemberData.ReversedOrder = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Instance setters run the same guard as the getters before writing. Assigning a field on nil
	/// therefore raises a Lua error instead of reaching the C# property. The value is again taken
	/// from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsRequesting(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GuildMemberData o = (GuildMemberData)obj;

		if (o == null)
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

		o.IsRequesting = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Fetches slot 3 as an object of type List&lt;PlayerActor&gt; and assigns it as the member's
	/// whole TeamFellows list.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TeamFellows(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GuildMemberData o = (GuildMemberData)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TeamFellows");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TeamFellows on a nil value");
			}
		}

		o.TeamFellows = (System.Collections.Generic.List<PlayerActor>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<PlayerActor>));
		return 0;
	}

	/// <summary>
	/// Slot 3 is read as a number and cast to Int32: writing 7.8 stores 7.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Contribution(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GuildMemberData o = (GuildMemberData)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Contribution");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Contribution on a nil value");
			}
		}

		o.Contribution = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Honour(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GuildMemberData o = (GuildMemberData)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Honour");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Honour on a nil value");
			}
		}

		o.Honour = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HonourRank(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GuildMemberData o = (GuildMemberData)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HonourRank");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HonourRank on a nil value");
			}
		}

		o.HonourRank = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// TrainEndTime is an Int64, so the double from Lua is cast to long. Whole values up to 2^53
	/// pass through exactly; larger ones may already have lost precision as doubles.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TrainEndTime(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GuildMemberData o = (GuildMemberData)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TrainEndTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TrainEndTime on a nil value");
			}
		}

		o.TrainEndTime = (System.Int64)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// BeAcceleratedCount takes an Int32, so a fractional value is truncated the same way as
	/// Contribution.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BeAcceleratedCount(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GuildMemberData o = (GuildMemberData)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BeAcceleratedCount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BeAcceleratedCount on a nil value");
			}
		}

		o.BeAcceleratedCount = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Replaces the whole HonourDic with the Dictionary&lt;int, GuildMemberHonourData&gt; fetched
	/// from slot 3; no individual entries are merged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HonourDic(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GuildMemberData o = (GuildMemberData)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HonourDic");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HonourDic on a nil value");
			}
		}

		o.HonourDic = (System.Collections.Generic.Dictionary<int, GuildMemberHonourData>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<int, GuildMemberHonourData>));
		return 0;
	}

	/// <summary>
	/// Writes Position through the C# property, so whatever that property does on assignment runs
	/// here too.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Position(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GuildMemberData o = (GuildMemberData)obj;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Position");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Position on a nil value");
			}
		}

		o.Position = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Instance methods call CheckArgsCount first, counting the object itself. CompareTo expects 2
	/// values: the object in slot 1 and the other member in slot 2. The int from
	/// GuildMemberData.CompareTo is pushed unchanged as one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CompareTo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GuildMemberData obj = (GuildMemberData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildMemberData");
		GuildMemberData arg0 = (GuildMemberData)LuaScriptMgr.GetNetObject(L, 2, typeof(GuildMemberData));
		int o = obj.CompareTo(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes only the object itself, calls its Dispose, and returns 0 because nothing is pushed
	/// back to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildMemberData obj = (GuildMemberData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildMemberData");
		obj.Dispose();
		return 0;
	}

	/// <summary>
	/// Expects the object plus one number. The number is cast to Int64 before the call, and nothing
	/// is returned to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestReplacePos(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GuildMemberData obj = (GuildMemberData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildMemberData");
		System.Int64 arg0 = (System.Int64)LuaScriptMgr.GetNumber(L, 2);
		obj.RequestReplacePos(arg0);
		return 0;
	}

	/// <summary>
	/// RequestDisMissGuild and RequestLeaveGuild, below, take only the object and return their int
	/// result to Lua as one number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestDisMissGuild(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildMemberData obj = (GuildMemberData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildMemberData");
		int o = obj.RequestDisMissGuild();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestLeaveGuild(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildMemberData obj = (GuildMemberData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildMemberData");
		int o = obj.RequestLeaveGuild();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
