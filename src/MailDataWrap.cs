/*
 * Exposes MailData to Lua. Register builds two tables that map names to callbacks, one for methods
 * and one for properties, and hands them to LuaScriptMgr.RegisterLib under the global name
 * MailData. Each callback reads its arguments from the Lua stack L, where slot 1 holds the
 * MailData instance. It then calls the matching member, pushes any result and returns how many
 * values it pushed. Property getters and setters check the instance first and raise a Lua error
 * naming the member when it is missing. Register must run before Lua code can reach MailData
 * through this binding.
 */
using System;
using LuaInterface;

public class MailDataWrap
{
	public static void Register(IntPtr L)
	{
		// Each entry maps a Lua-visible name to a callback; New maps to the constructor wrapper
		// rather than to a MailData method of that name.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SortMail", SortMail),
			new LuaMethod("AddMail", AddMail),
			new LuaMethod("DeleteMail", DeleteMail),
			new LuaMethod("GetMail", GetMail),
			new LuaMethod("RequestMailList", RequestMailList),
			new LuaMethod("OnDeleteMailSuccess", OnDeleteMailSuccess),
			new LuaMethod("RequestDeleteMail", RequestDeleteMail),
			new LuaMethod("RequestDeleteAllMail", RequestDeleteAllMail),
			new LuaMethod("RequestCheckAllMail", RequestCheckAllMail),
			new LuaMethod("RequestIWatchEmailContents", RequestIWatchEmailContents),
			new LuaMethod("RequestIWatchEventContents", RequestIWatchEventContents),
			new LuaMethod("New", _CreateMailData),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The second argument is the getter and the third the setter. MaxMailNum, MAilList,
		// HaveReward, HasGotMailList, FullMail and CanShowNotice get a null setter, so this
		// binding gives Lua no write path for them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("MaxMailNum", get_MaxMailNum, null),
			new LuaField("RewardsGet", get_RewardsGet, set_RewardsGet),
			new LuaField("IsRequesting", get_IsRequesting, set_IsRequesting),
			new LuaField("MAilList", get_MAilList, null),
			new LuaField("HaveReward", get_HaveReward, null),
			new LuaField("HasNewMail", get_HasNewMail, set_HasNewMail),
			new LuaField("HasGotMailList", get_HasGotMailList, null),
			new LuaField("FullMail", get_FullMail, null),
			new LuaField("CanShowNotice", get_CanShowNotice, null),
		};

		// The final argument names object as the base type, where the event bindings below pass
		// CoreEvent.
		LuaScriptMgr.RegisterLib(L, "MailData", typeof(MailData), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateMailData(IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, which here is the number of
		// arguments passed to New.
		int count = LuaDLL.lua_gettop(L);

		// Only a call with no arguments builds an instance; MailData.New(x) goes to the error
		// branch.
		if (count == 0)
		{
			MailData obj = new MailData();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: MailData.New");
			return 0;
		}
	}

	/// <summary>
	/// Cached once for the wrapper class, so GetClassType pushes the same Type object on every
	/// call.
	/// </summary>
	private static Type classType = typeof(MailData);
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MaxMailNum(IntPtr L)
	{
		// Pushes the literal 50 without reading slot 1, so the value comes from no MailData
		// instance and is the same for every caller.
		LuaScriptMgr.Push(L, 50);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RewardsGet(IntPtr L)
	{
		// Slot 1 holds the object being indexed; o is null when no object is bound there.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MailData o = (MailData)obj;

		if (o == null)
		{
			// A Lua table in slot 1 gets the unknown-member message, and anything else, such as
			// nil, gets the nil-index message. The same check is repeated in every getter and
			// setter below.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name RewardsGet");
			else
				LuaDLL.luaL_error(L, "attempt to index RewardsGet on a nil value");
		}

		// RewardsGet is a List<VirtualItem>, as the setter's cast shows, so it goes out through
		// PushObject rather than Push.
		LuaScriptMgr.PushObject(L, o.RewardsGet);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsRequesting(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MailData o = (MailData)obj;

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsRequesting");
			else
				LuaDLL.luaL_error(L, "attempt to index IsRequesting on a nil value");
		}

		LuaScriptMgr.Push(L, o.IsRequesting);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MAilList(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MailData o = (MailData)obj;

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name MAilList");
			else
				LuaDLL.luaL_error(L, "attempt to index MAilList on a nil value");
		}

		// MAilList is spelled as on MailData, and Lua code must use this exact name.
		LuaScriptMgr.PushObject(L, o.MAilList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HaveReward(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MailData o = (MailData)obj;

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name HaveReward");
			else
				LuaDLL.luaL_error(L, "attempt to index HaveReward on a nil value");
		}

		LuaScriptMgr.Push(L, o.HaveReward);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HasNewMail(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MailData o = (MailData)obj;

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name HasNewMail");
			else
				LuaDLL.luaL_error(L, "attempt to index HasNewMail on a nil value");
		}

		LuaScriptMgr.Push(L, o.HasNewMail);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HasGotMailList(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MailData o = (MailData)obj;

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name HasGotMailList");
			else
				LuaDLL.luaL_error(L, "attempt to index HasGotMailList on a nil value");
		}

		LuaScriptMgr.Push(L, o.HasGotMailList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FullMail(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MailData o = (MailData)obj;

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name FullMail");
			else
				LuaDLL.luaL_error(L, "attempt to index FullMail on a nil value");
		}

		LuaScriptMgr.Push(L, o.FullMail);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CanShowNotice(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MailData o = (MailData)obj;

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CanShowNotice");
			else
				LuaDLL.luaL_error(L, "attempt to index CanShowNotice on a nil value");
		}

		LuaScriptMgr.Push(L, o.CanShowNotice);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_RewardsGet(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MailData o = (MailData)obj;

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name RewardsGet");
			else
				LuaDLL.luaL_error(L, "attempt to index RewardsGet on a nil value");
		}

		// Slot 3 holds the value being assigned, after the object in slot 1 and the member name in
		// slot 2. GetNetObject converts it to List<VirtualItem>.
		o.RewardsGet = (System.Collections.Generic.List<VirtualItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<VirtualItem>));
		// Setters push nothing, so they report zero results.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_IsRequesting(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MailData o = (MailData)obj;

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsRequesting");
			else
				LuaDLL.luaL_error(L, "attempt to index IsRequesting on a nil value");
		}

		// Reads slot 3 as the new flag value; setters ignore the member name in slot 2 because
		// each setter serves only one member.
		o.IsRequesting = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_HasNewMail(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MailData o = (MailData)obj;

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name HasNewMail");
			else
				LuaDLL.luaL_error(L, "attempt to index HasNewMail on a nil value");
		}

		o.HasNewMail = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SortMail(IntPtr L)
	{
		// The count includes self, so obj:SortMail() is the only accepted form and any extra
		// argument fails the check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		MailData obj = (MailData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MailData");
		obj.SortMail();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddMail(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MailData obj = (MailData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MailData");
		// Slot 2 must convert to a MailItem before AddMail is called.
		MailItem arg0 = (MailItem)LuaScriptMgr.GetNetObject(L, 2, typeof(MailItem));
		obj.AddMail(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DeleteMail(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MailData obj = (MailData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MailData");
		// The Lua number is cast to int, which truncates toward zero, so 3.7 becomes 3 and -1.5
		// becomes -1.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.DeleteMail(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetMail(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MailData obj = (MailData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MailData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The returned MailItem is pushed as the single result.
		MailItem o = obj.GetMail(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RequestMailList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MailData obj = (MailData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MailData");
		obj.RequestMailList();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnDeleteMailSuccess(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MailData obj = (MailData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MailData");
		// Slot 2 must convert to a JSONObject, which is passed straight to OnDeleteMailSuccess.
		JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
		obj.OnDeleteMailSuccess(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RequestDeleteMail(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MailData obj = (MailData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MailData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The same truncation as in DeleteMail applies to the argument; the int that
		// RequestDeleteMail returns is pushed back as one Lua number.
		int o = obj.RequestDeleteMail(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RequestDeleteAllMail(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MailData obj = (MailData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MailData");
		// No arguments beyond self; the int result goes back to Lua as one number.
		int o = obj.RequestDeleteAllMail();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RequestCheckAllMail(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MailData obj = (MailData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MailData");
		// Follows the same pattern as RequestDeleteAllMail: self only, with one int result pushed.
		int o = obj.RequestCheckAllMail();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RequestIWatchEmailContents(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MailData obj = (MailData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MailData");
		// Pushes nothing, so the call returns no values to Lua.
		obj.RequestIWatchEmailContents();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RequestIWatchEventContents(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MailData obj = (MailData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MailData");
		obj.RequestIWatchEventContents();
		return 0;
	}
}
