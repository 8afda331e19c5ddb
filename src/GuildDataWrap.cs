/*
 * Exposes the GuildData class to Lua scripts through LuaInterface callbacks that work on the Lua
 * stack L. Register builds two tables: one of methods and one of fields, where each field has a
 * getter and an optional setter. It registers both under the Lua name GuildData. Each callback
 * reads its arguments from stack slots, where slot 1 is the receiver for instance members. It
 * converts them, calls into GuildData, pushes any result and returns how many values it pushed.
 * Static members need no receiver, while instance members first check that slot 1 holds a
 * GuildData.
 */
using System;
using UnityEngine;
using LuaInterface;

/// <summary>
/// Every member is static: the class only carries callbacks, and Lua creates GuildData objects
/// through New, not GuildDataWrap objects.
/// </summary>
public class GuildDataWrap
{
	public GuildDataWrap() { }

	/// <summary>
	/// Must run before any Lua code touches GuildData, since the Lua-side name and its members only
	/// exist after RegisterLib.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Lua scripts call these by the quoted names, so editing a string changes the Lua API even
		// when the C# method keeps its name; "New" maps to _CreateGuildData.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("InitGuildBattleTime", InitGuildBattleTime),
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("Clear", Clear),
			new LuaMethod("HasJoinedGuild", HasJoinedGuild),
			new LuaMethod("IsGotGuildList", IsGotGuildList),
			new LuaMethod("RequestCreateGuild", RequestCreateGuild),
			new LuaMethod("RequestGuildInfo", RequestGuildInfo),
			new LuaMethod("RequestGuildList", RequestGuildList),
			new LuaMethod("RequestJionGuild", RequestJionGuild),
			new LuaMethod("RequestSearch", RequestSearch),
			new LuaMethod("RequestSelfAllianceCommonInfo", RequestSelfAllianceCommonInfo),
			new LuaMethod("RequestGetAllianceCommonInfo", RequestGetAllianceCommonInfo),
			new LuaMethod("New", _CreateGuildData),
			new LuaMethod("GetClassType", GetClassType),
		};

		// A null setter makes the field read-only from Lua, as for FRESH_AND_OPEN or AllGuilds;
		// assigning to those from a script has no setter to reach.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("IsGuildBattleFighting", get_IsGuildBattleFighting, set_IsGuildBattleFighting),
			new LuaField("FRESH_AND_OPEN", get_FRESH_AND_OPEN, null),
			new LuaField("FRESH_DATA_AND_UI", get_FRESH_DATA_AND_UI, null),
			new LuaField("FRESH_DATA", get_FRESH_DATA, null),
			new LuaField("HasGotGuildInfo", get_HasGotGuildInfo, set_HasGotGuildInfo),
			new LuaField("GuildBattleOpenTime", get_GuildBattleOpenTime, null),
			new LuaField("IsRequesting", get_IsRequesting, set_IsRequesting),
			new LuaField("GuildWarStage", get_GuildWarStage, null),
			new LuaField("GuildWarSubStage", get_GuildWarSubStage, null),
			new LuaField("RefreshLastTime", get_RefreshLastTime, set_RefreshLastTime),
			new LuaField("AllGuilds", get_AllGuilds, null),
			new LuaField("CurGuildItem", get_CurGuildItem, set_CurGuildItem),
			new LuaField("SearchResult", get_SearchResult, null),
			new LuaField("RankResult", get_RankResult, null),
			new LuaField("IconIdList", get_IconIdList, null),
			new LuaField("ColorIdList", get_ColorIdList, null),
		};

		// Registers the method and field tables for the GuildData type under the Lua name
		// GuildData, with object given as the base type.
		LuaScriptMgr.RegisterLib(L, "GuildData", typeof(GuildData), regs, fields, typeof(object));
	}

	/// <summary>
	/// MonoPInvokeCallback marks the method as callable from native Lua code, which ahead-of-time
	/// compiled platforms require for callbacks passed to native code.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGuildData(IntPtr L)
	{
		// lua_gettop gives the number of values passed; GuildData.New() has count 0 and gets a
		// fresh object, while GuildData.New(5) has count 1 and raises a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			GuildData obj = new GuildData();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// In the Lua C API luaL_error raises an error and does not return, so the final return
			// 0 only satisfies the C# compiler.
			LuaDLL.luaL_error(L, "invalid arguments to method: GuildData.New");
		}

		return 0;
	}

	/// <summary>
	/// Cached once so GetClassType pushes the same Type object on each call.
	/// </summary>
	static Type classType = typeof(GuildData);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsGuildBattleFighting(IntPtr L)
	{
		// Static field, so the stack arguments are ignored and no receiver is checked.
		LuaScriptMgr.Push(L, GuildData.IsGuildBattleFighting);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FRESH_AND_OPEN(IntPtr L)
	{
		LuaScriptMgr.Push(L, GuildData.FRESH_AND_OPEN);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FRESH_DATA_AND_UI(IntPtr L)
	{
		LuaScriptMgr.Push(L, GuildData.FRESH_DATA_AND_UI);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FRESH_DATA(IntPtr L)
	{
		LuaScriptMgr.Push(L, GuildData.FRESH_DATA);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasGotGuildInfo(IntPtr L)
	{
		// For instance fields slot 1 holds the indexed value; if it is not a GuildData the cast
		// fails, and if it is null the branch below reports an error.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildData obj = (GuildData)o;

		if (obj == null)
		{
			// The Lua type picks the message: a plain table means the name was looked up on a Lua
			// table, and anything else is reported as indexing nil.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HasGotGuildInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HasGotGuildInfo on a nil value");
			}
		}

		// Only reached with a non-null obj, because luaL_error does not return.
		LuaScriptMgr.Push(L, obj.HasGotGuildInfo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GuildBattleOpenTime(IntPtr L)
	{
		// Static like the other class-level getters, but pushed with PushValue rather than Push.
		LuaScriptMgr.PushValue(L, GuildData.GuildBattleOpenTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsRequesting(IntPtr L)
	{
		// Same receiver check as get_HasGotGuildInfo, with this field's name in the messages.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildData obj = (GuildData)o;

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
	static int get_GuildWarStage(IntPtr L)
	{
		// Read-only from Lua: no setter is registered for GuildWarStage.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildData obj = (GuildData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GuildWarStage");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GuildWarStage on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.GuildWarStage);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GuildWarSubStage(IntPtr L)
	{
		// Read-only from Lua like GuildWarStage.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildData obj = (GuildData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GuildWarSubStage");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GuildWarSubStage on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.GuildWarSubStage);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RefreshLastTime(IntPtr L)
	{
		// Paired with set_RefreshLastTime, which truncates the number it receives.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildData obj = (GuildData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RefreshLastTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RefreshLastTime on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.RefreshLastTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllGuilds(IntPtr L)
	{
		// Same receiver check as the other instance getters.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildData obj = (GuildData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AllGuilds");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AllGuilds on a nil value");
			}
		}

		// Reference-type members go through PushObject rather than Push, so Lua receives the
		// object itself as userdata.
		LuaScriptMgr.PushObject(L, obj.AllGuilds);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurGuildItem(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// Same receiver check; set_CurGuildItem can replace this value from Lua.
		GuildData obj = (GuildData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurGuildItem");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurGuildItem on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.CurGuildItem);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SearchResult(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// Same receiver check; read-only from Lua.
		GuildData obj = (GuildData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SearchResult");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SearchResult on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.SearchResult);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RankResult(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// Same receiver check; read-only from Lua.
		GuildData obj = (GuildData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RankResult");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RankResult on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.RankResult);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IconIdList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// Same receiver check; read-only from Lua.
		GuildData obj = (GuildData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IconIdList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IconIdList on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.IconIdList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ColorIdList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// Same receiver check; read-only from Lua.
		GuildData obj = (GuildData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ColorIdList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ColorIdList on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.ColorIdList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsGuildBattleFighting(IntPtr L)
	{
		// A field assignment from Lua passes the table, key and value, so the new value sits in
		// slot 3; slot 1 is not checked because the field is static.
		GuildData.IsGuildBattleFighting = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HasGotGuildInfo(IntPtr L)
	{
		// Setters check the receiver in slot 1 with the same messages as the getters before
		// writing.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildData obj = (GuildData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HasGotGuildInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HasGotGuildInfo on a nil value");
			}
		}

		// The value comes from slot 3, after the receiver and the key.
		obj.HasGotGuildInfo = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsRequesting(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildData obj = (GuildData)o;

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

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RefreshLastTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildData obj = (GuildData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RefreshLastTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RefreshLastTime on a nil value");
			}
		}

		// The Lua number is cast to Int64, which drops any fraction: 1.9 becomes 1, and -1.9
		// becomes -1.
		obj.RefreshLastTime = (System.Int64)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CurGuildItem(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuildData obj = (GuildData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurGuildItem");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurGuildItem on a nil value");
			}
		}

		// Slot 3 is converted with GetNetObject for type GuildItem, and the result is cast to
		// GuildItem before it is stored.
		obj.CurGuildItem = (GuildItem)LuaScriptMgr.GetNetObject(L, 3, typeof(GuildItem));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitGuildBattleTime(IntPtr L)
	{
		// A static method, so the single argument is the open time itself with no receiver; the
		// value is truncated to int, so 3.7 becomes 3.
		LuaScriptMgr.CheckArgsCount(L, 1);
		int serverOpenTime = (int)LuaScriptMgr.GetNumber(L, 1);
		GuildData.InitGuildBattleTime(serverOpenTime);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Colon-call syntax obj:Dispose() puts obj in slot 1, so the count of 1 is the receiver
		// alone.
		GuildData obj = (GuildData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildData");
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Same receiver handling as Dispose.
		GuildData obj = (GuildData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildData");
		obj.Clear();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasJoinedGuild(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildData obj = (GuildData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildData");
		// The bool result is pushed back, and returning 1 tells Lua one value was produced.
		bool o = obj.HasJoinedGuild();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsGotGuildList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Same pattern as HasJoinedGuild.
		GuildData obj = (GuildData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildData");
		bool o = obj.IsGotGuildList();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestCreateGuild(IntPtr L)
	{
		// Four slots: receiver, name string and two numbers. For example
		// obj:RequestCreateGuild("x", 3, 5) has count 4, and both numbers are truncated to int.
		LuaScriptMgr.CheckArgsCount(L, 4);
		GuildData obj = (GuildData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildData");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.RequestCreateGuild(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestGuildInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildData obj = (GuildData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildData");
		// The int returned by GuildData is handed back to Lua as a single result.
		int o = obj.RequestGuildInfo();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestGuildList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GuildData obj = (GuildData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildData");
		// Slot 2 is read as a boolean and passed to RequestGuildList.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.RequestGuildList(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestJionGuild(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GuildData obj = (GuildData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildData");
		// The Lua number is truncated to long before the call.
		long arg0 = (long)LuaScriptMgr.GetNumber(L, 2);
		obj.RequestJionGuild(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestSearch(IntPtr L)
	{
		// Picks an overload by argument types. obj:RequestSearch(12) takes the int branch,
		// obj:RequestSearch("abc") takes the string branch, and any other count or type raises an
		// error. The int check runs first, so it wins when both checks would accept a value.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(GuildData), typeof(int)))
		{
			GuildData obj = (GuildData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildData");
			// The type is already checked above, so the number is read directly and truncated to
			// int.
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			obj.RequestSearch(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(GuildData), typeof(string)))
		{
			GuildData obj = (GuildData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildData");
			// The string overload of RequestSearch receives the text from slot 2.
			string arg0 = LuaScriptMgr.GetString(L, 2);
			obj.RequestSearch(arg0);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: GuildData.RequestSearch");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestSelfAllianceCommonInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuildData obj = (GuildData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildData");
		// Same shape as RequestGuildInfo: the int result is pushed as one return value.
		int o = obj.RequestSelfAllianceCommonInfo();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestGetAllianceCommonInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GuildData obj = (GuildData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuildData");
		// Slot 2 is converted with GetNetObject for type List<int>, and the result is cast to
		// List<int> before the call.
		System.Collections.Generic.List<int> arg0 = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<int>));
		obj.RequestGetAllianceCommonInfo(arg0);
		return 0;
	}

}
