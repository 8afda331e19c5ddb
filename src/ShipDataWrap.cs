/*
 * Exposes the ShipData class to Lua scripts through the LuaInterface binding layer. Register runs
 * once per Lua state and publishes a "ShipData" library built from two tables: methods, each a
 * static callback wrapped in a LuaCSFunction delegate, and fields, each a getter and optional
 * setter pair. Every callback receives the raw Lua state, reads its arguments by stack slot, with
 * slot 1 holding the ShipData instance, and forwards the call to that instance. It pushes any
 * result back and returns how many values it pushed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

public class ShipDataWrap
{
	/// <summary>
	/// The delegates are kept in static fields so they stay reachable for as long as the class is
	/// loaded. Native Lua holds only function pointers to them, which would be invalid if the
	/// delegates were collected.
	/// </summary>
	static LuaCSFunction _CreateShipData = new LuaCSFunction(_CreateShipData_s);
	static LuaCSFunction GetClassType = new LuaCSFunction(GetClassType_s);

	static LuaCSFunction get_IsRequesting = new LuaCSFunction(get_IsRequesting_s);
	static LuaCSFunction set_IsRequesting = new LuaCSFunction(set_IsRequesting_s);
	static LuaCSFunction get_AllShips = new LuaCSFunction(get_AllShips_s);
	static LuaCSFunction set_AllShips = new LuaCSFunction(set_AllShips_s);
	static LuaCSFunction get_UnlockShips = new LuaCSFunction(get_UnlockShips_s);
	static LuaCSFunction get_IsGetShipList = new LuaCSFunction(get_IsGetShipList_s);
	static LuaCSFunction set_IsGetShipList = new LuaCSFunction(set_IsGetShipList_s);
	static LuaCSFunction get_ActiveShip = new LuaCSFunction(get_ActiveShip_s);
	static LuaCSFunction get_ShipTrade = new LuaCSFunction(get_ShipTrade_s);
	static LuaCSFunction Lua_Dispose = new LuaCSFunction(Dispose);
	static LuaCSFunction Lua_GetShipItemByItemID = new LuaCSFunction(GetShipItemByItemID);
	static LuaCSFunction Lua_GetShipItemByShipID = new LuaCSFunction(GetShipItemByShipID);
	static LuaCSFunction Lua_CleanFellowAddAtt = new LuaCSFunction(CleanFellowAddAtt);
	static LuaCSFunction Lua_RevertFellowAddAtt = new LuaCSFunction(RevertFellowAddAtt);
	static LuaCSFunction Lua_GetAllShipPartsAttDes = new LuaCSFunction(GetAllShipPartsAttDes);
	static LuaCSFunction Lua_SyncShipList = new LuaCSFunction(SyncShipList);
	static LuaCSFunction Lua_RequestShipList = new LuaCSFunction(RequestShipList);
	static LuaCSFunction Lua_RequestShipUnlock = new LuaCSFunction(RequestShipUnlock);
	static LuaCSFunction Lua_RequestShipLevelUp = new LuaCSFunction(RequestShipLevelUp);
	static LuaCSFunction Lua_RequestShipActive = new LuaCSFunction(RequestShipActive);
	static LuaCSFunction Lua_RequestShipPartLevelUp = new LuaCSFunction(RequestShipPartLevelUp);
	static LuaCSFunction Lua_RequestShipSkillLevelUp = new LuaCSFunction(RequestShipSkillLevelUp);
	static LuaCSFunction Lua_RequestSetShipCaptain = new LuaCSFunction(RequestSetShipCaptain);
	static LuaCSFunction Lua_SetTradeAttAdd = new LuaCSFunction(SetTradeAttAdd);

	/// <summary>
	/// Must run before any Lua script uses ShipData. Every delegate referenced here is already
	/// built, because static initializers complete before the first static method runs.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Method names are the keys Lua scripts call, so renaming one here changes the
		// script-facing API even if the C# method keeps its name. "New" and "GetClassType" are the
		// two entries that do not act on an existing instance.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Dispose", Lua_Dispose),
			new LuaMethod("GetShipItemByItemID", Lua_GetShipItemByItemID),
			new LuaMethod("GetShipItemByShipID", Lua_GetShipItemByShipID),
			new LuaMethod("CleanFellowAddAtt", Lua_CleanFellowAddAtt),
			new LuaMethod("RevertFellowAddAtt", Lua_RevertFellowAddAtt),
			new LuaMethod("GetAllShipPartsAttDes", Lua_GetAllShipPartsAttDes),
			new LuaMethod("SyncShipList", Lua_SyncShipList),
			new LuaMethod("RequestShipList", Lua_RequestShipList),
			new LuaMethod("RequestShipUnlock", Lua_RequestShipUnlock),
			new LuaMethod("RequestShipLevelUp", Lua_RequestShipLevelUp),
			new LuaMethod("RequestShipActive", Lua_RequestShipActive),
			new LuaMethod("RequestShipPartLevelUp", Lua_RequestShipPartLevelUp),
			new LuaMethod("RequestShipSkillLevelUp", Lua_RequestShipSkillLevelUp),
			new LuaMethod("RequestSetShipCaptain", Lua_RequestSetShipCaptain),
			new LuaMethod("SetTradeAttAdd", Lua_SetTradeAttAdd),
			new LuaMethod("New", _CreateShipData),
			new LuaMethod("GetClassType", GetClassType),
		};

		// A null setter makes the field read-only from Lua. Only IsRequesting, AllShips and
		// IsGetShipList can be assigned from scripts, while UnlockShips, ActiveShip and ShipTrade
		// can only be read.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("IsRequesting", get_IsRequesting, set_IsRequesting),
			new LuaField("AllShips", get_AllShips, set_AllShips),
			new LuaField("UnlockShips", get_UnlockShips, null),
			new LuaField("IsGetShipList", get_IsGetShipList, set_IsGetShipList),
			new LuaField("ActiveShip", get_ActiveShip, null),
			new LuaField("ShipTrade", get_ShipTrade, null),
		};

		// The last argument, typeof(object), is passed as the base type, so ShipData is registered
		// with no other bound base class.
		LuaScriptMgr.RegisterLib(L, "ShipData", typeof(ShipData), regs, fields, typeof(object));
	}

	/// <summary>
	/// The attribute marks the method as a native callback, which ahead-of-time compiled Mono
	/// builds need before a static method can be handed to native code.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateShipData_s(IntPtr L)
	{
		// lua_gettop gives the number of values the script passed. ShipData.New() succeeds, while
		// ShipData.New(1) sees a count of 1 and is rejected.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			ShipData obj = new ShipData();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			return LuaDLL.luaL_error(L, "invalid arguments to method: ShipData.New");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType_s(IntPtr L)
	{
		// Pushes the Type stored in classType, which is initialized at the end of the class, so
		// scripts can obtain typeof(ShipData) without an instance.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsRequesting_s(IntPtr L)
	{
		// For field access, slot 1 holds the indexed object. The object is fetched and cast before
		// the null check, so the check only covers a missing object, not one of another type.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ShipData obj = (ShipData)o;

		// A null object gets one of two messages. If slot 1 is a Lua table, the member name is
		// reported as unknown; for any other value, such as nil, the error reports indexing a nil
		// value.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name IsRequesting");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IsRequesting on a nil value");
			}
		}

		// Booleans go through Push as plain Lua values. Reference-typed members such as AllShips
		// use PushObject instead.
		LuaScriptMgr.Push(L, obj.IsRequesting);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllShips_s(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ShipData obj = (ShipData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name AllShips");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index AllShips on a nil value");
			}
		}

		// Pushes the instance's AllShips list itself as a wrapped .NET object, so later changes
		// made through it from Lua act on that same list.
		LuaScriptMgr.PushObject(L, obj.AllShips);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnlockShips_s(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ShipData obj = (ShipData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name UnlockShips");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index UnlockShips on a nil value");
			}
		}

		// UnlockShips is pushed the same way as AllShips but has no setter, so scripts can read
		// the reference but cannot replace it.
		LuaScriptMgr.PushObject(L, obj.UnlockShips);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsGetShipList_s(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ShipData obj = (ShipData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name IsGetShipList");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IsGetShipList on a nil value");
			}
		}

		// Same pattern as get_IsRequesting, reading the IsGetShipList flag.
		LuaScriptMgr.Push(L, obj.IsGetShipList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActiveShip_s(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ShipData obj = (ShipData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name ActiveShip");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index ActiveShip on a nil value");
			}
		}

		// ActiveShip is read-only from Lua; a script cannot assign it directly. Which ship it
		// refers to depends on ShipData itself.
		LuaScriptMgr.PushObject(L, obj.ActiveShip);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShipTrade_s(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ShipData obj = (ShipData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name ShipTrade");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index ShipTrade on a nil value");
			}
		}

		// Pushed as a wrapped object, with no setter registered for it.
		LuaScriptMgr.PushObject(L, obj.ShipTrade);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsRequesting_s(IntPtr L)
	{
		// Setters share the getters' null handling. They differ only in reading the new value and
		// returning 0, because they push nothing back.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ShipData obj = (ShipData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name IsRequesting");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IsRequesting on a nil value");
			}
		}

		// The new value is read from slot 3. Slot 1 is the object, and slot 2 is not read here.
		obj.IsRequesting = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AllShips_s(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ShipData obj = (ShipData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name AllShips");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index AllShips on a nil value");
			}
		}

		// GetNetObject is asked for a List<ShipItem>, so the value assigned from Lua must be a
		// wrapped .NET list of that type, not a plain Lua table.
		obj.AllShips = (List<ShipItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(List<ShipItem>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsGetShipList_s(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ShipData obj = (ShipData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name IsGetShipList");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IsGetShipList on a nil value");
			}
		}

		// Overwrites the IsGetShipList flag with the boolean read from slot 3.
		obj.IsGetShipList = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		// CheckArgsCount pins the exact number of arguments, counting the instance in slot 1.
		// Method-style calls such as data:Dispose() supply that instance automatically.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf is given the name "ShipData", which it can use when reporting a slot 1
		// value that is not a ShipData.
		ShipData obj = (ShipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShipData");
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetShipItemByItemID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShipData obj = (ShipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShipData");
		// Lua numbers are cast to int, which truncates toward zero. An ID passed as 12.9 is looked
		// up as 12, and -1.5 as -1.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		ShipItem o = obj.GetShipItemByItemID(arg0);
		// Whatever GetShipItemByItemID returns is pushed as one result, so an ID with no matching
		// item reaches Lua as whatever value that method chose to return.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetShipItemByShipID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShipData obj = (ShipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShipData");
		// Same lookup pattern as GetShipItemByItemID, but the number in slot 2 is passed to
		// GetShipItemByShipID.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		ShipItem o = obj.GetShipItemByShipID(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CleanFellowAddAtt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ShipData obj = (ShipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShipData");
		// Only the instance is passed; CleanFellowAddAtt works entirely on state held by the
		// ShipData object.
		obj.CleanFellowAddAtt();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RevertFellowAddAtt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ShipData obj = (ShipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShipData");
		// Like CleanFellowAddAtt, this takes no arguments besides the instance and pushes nothing
		// back.
		obj.RevertFellowAddAtt();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAllShipPartsAttDes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ShipData obj = (ShipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShipData");
		List<string> o = obj.GetAllShipPartsAttDes();
		// The List<string> is pushed as a .NET object, not converted to a Lua table, so scripts
		// index it through the binding.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SyncShipList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShipData obj = (ShipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShipData");
		// The slot 2 argument must already be a JSONObject wrapped as a .NET object; a raw Lua
		// table or string is not converted here.
		JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
		obj.SyncShipList(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestShipList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ShipData obj = (ShipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShipData");
		// Takes no arguments beyond the instance; anything RequestShipList produces is not
		// returned to Lua here.
		obj.RequestShipList();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestShipUnlock(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShipData obj = (ShipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShipData");
		// The ship list must be a wrapped List<int>, matching how set_AllShips expects a typed
		// .NET list.
		List<int> arg0 = (List<int>)LuaScriptMgr.GetNetObject(L, 2, typeof(List<int>));
		// The int result of each Request* call is pushed unchanged as a Lua number, so its meaning
		// is set entirely by ShipData.
		int o = obj.RequestShipUnlock(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestShipLevelUp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShipData obj = (ShipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShipData");
		// The ShipItem in slot 2 is a wrapped .NET object, usually one obtained earlier from
		// AllShips or one of the lookup methods.
		ShipItem arg0 = (ShipItem)LuaScriptMgr.GetNetObject(L, 2, typeof(ShipItem));
		int o = obj.RequestShipLevelUp(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestShipActive(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShipData obj = (ShipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShipData");
		// The slot 2 number is truncated to int and passed to RequestShipActive.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.RequestShipActive(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestShipPartLevelUp(IntPtr L)
	{
		// Four slots are needed: the instance, two numbers truncated to int, and a wrapped
		// ShipPartItem. The arguments are read in slot order and passed in the same order.
		LuaScriptMgr.CheckArgsCount(L, 4);
		ShipData obj = (ShipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShipData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		ShipPartItem arg2 = (ShipPartItem)LuaScriptMgr.GetNetObject(L, 4, typeof(ShipPartItem));
		int o = obj.RequestShipPartLevelUp(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestShipSkillLevelUp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		ShipData obj = (ShipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShipData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Slot 2 is truncated to int and slot 3 must be a wrapped ShipSkillData.
		ShipSkillData arg1 = (ShipSkillData)LuaScriptMgr.GetNetObject(L, 3, typeof(ShipSkillData));
		int o = obj.RequestShipSkillLevelUp(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestSetShipCaptain(IntPtr L)
	{
		// Both numeric arguments are truncated to int in slot order. Unlike the other Request*
		// wrappers, this one returns 0, so Lua receives no result.
		LuaScriptMgr.CheckArgsCount(L, 3);
		ShipData obj = (ShipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShipData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.RequestSetShipCaptain(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTradeAttAdd(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ShipData obj = (ShipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "ShipData");
		// Called with only the instance; nothing is pushed back to Lua.
		obj.SetTradeAttAdd();
		return 0;
	}

	/// <summary>
	/// Read only by GetClassType_s.
	/// </summary>
	static Type classType = typeof(ShipData);
}
