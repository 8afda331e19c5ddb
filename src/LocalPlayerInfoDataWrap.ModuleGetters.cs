/*
 * Gives Lua scripts read access to members of a LocalPlayerInfoData instance, with one static
 * callback per member. Each callback takes the value Lua passed as stack argument 1 and resolves
 * it to a C# object through LuaScriptMgr.GetLuaObject. If no instance comes back, it raises a Lua
 * error. Otherwise it pushes the member's current value and reports one result. The callbacks
 * share no state: each reads only the Lua state pointer and the object found at index 1. Members
 * pushed with PushObject and those pushed with Push differ only in that final call.
 */
using System;
using LuaInterface;

public partial class LocalPlayerInfoDataWrap
{
	/// <summary>
	/// The attribute marks this static method as a native callback, so Mono's ahead-of-time
	/// compilation can emit an entry point for it. The LuaCSFunction shape means it receives only
	/// the Lua state pointer and returns how many values it left on the stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TempInventory(IntPtr L)
	{
		// Index 1 holds the value the member was read from, so for x.TempInventory in Lua it is x.
		// The lookup gives null when that value maps to no C# object.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// This is a direct cast, so a C# object of another type throws InvalidCastException here.
		// A null from the lookup passes through unchanged to the check below.
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if(obj == null)
		{
			// The Lua type only chooses the error text. A table at index 1 means the script
			// indexed a plain Lua table that carries no C# object.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// Every non-table value, including nil, numbers and strings, gets the nil-value
			// message. As in standard Lua, luaL_error raises an error instead of returning
			// normally, so a null obj never reaches the push below.
			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name TempInventory");
			else
				LuaDLL.luaL_error(L, "attempt to index TempInventory on a nil value");
		}

		// The member is read from obj on every call and nothing is cached, so Lua sees whatever
		// TempInventory holds at the moment of access.
		LuaScriptMgr.PushObject(L, obj.TempInventory);
		// The count tells Lua how many stack slots this call filled. Exactly one is pushed, and it
		// becomes the value of the indexed field.
		return 1;
	}

	/// <summary>
	/// This follows the TempInventory getter step for step. The name in both error strings has to
	/// match the member read at the end, because it is all a script author sees when the lookup
	/// fails.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Equip(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name Equip");
			else
				LuaDLL.luaL_error(L, "attempt to index Equip on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.Equip);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FunctionOpen(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// For example, passing a Lua table as argument 1 gives "unknown member name
			// FunctionOpen", while passing nil gives "attempt to index FunctionOpen on a nil
			// value".
			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name FunctionOpen");
			else
				LuaDLL.luaL_error(L, "attempt to index FunctionOpen on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.FunctionOpen);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SignIn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name SignIn");
			else
				LuaDLL.luaL_error(L, "attempt to index SignIn on a nil value");
		}

		// SignIn is fetched only after the null check has passed, so the error branch never
		// touches the member.
		LuaScriptMgr.PushObject(L, obj.SignIn);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Mail(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name Mail");
			else
				LuaDLL.luaL_error(L, "attempt to index Mail on a nil value");
		}

		// The 1 counts the values pushed, not success or failure; the error path leaves through
		// luaL_error before this return.
		LuaScriptMgr.PushObject(L, obj.Mail);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FellowInventory(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		// Only a null obj is treated as a failure here. A null FellowInventory is not checked and
		// goes straight to PushObject.
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name FellowInventory");
			else
				LuaDLL.luaL_error(L, "attempt to index FellowInventory on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.FellowInventory);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EndBattlePopPage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name EndBattlePopPage");
			else
				LuaDLL.luaL_error(L, "attempt to index EndBattlePopPage on a nil value");
		}

		// This uses Push rather than PushObject. Which Push overload runs follows the compile-time
		// type of EndBattlePopPage, so changing that type changes what Lua receives.
		LuaScriptMgr.Push(L, obj.EndBattlePopPage);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EndBattleReturnToMainScene(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name EndBattleReturnToMainScene");
			else
				LuaDLL.luaL_error(L, "attempt to index EndBattleReturnToMainScene on a nil value");
		}

		// Like EndBattlePopPage, this member goes through Push. Its declared type decides the
		// overload, and no conversion happens in this getter.
		LuaScriptMgr.Push(L, obj.EndBattleReturnToMainScene);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EndBattleOpenPage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name EndBattleOpenPage");
			else
				LuaDLL.luaL_error(L, "attempt to index EndBattleOpenPage on a nil value");
		}

		// Push receives EndBattleOpenPage as read at this moment. Repeated reads from Lua go
		// through this getter each time.
		LuaScriptMgr.Push(L, obj.EndBattleOpenPage);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EndBattlePage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name EndBattlePage");
			else
				LuaDLL.luaL_error(L, "attempt to index EndBattlePage on a nil value");
		}

		// If this member's declared type changes, it must still match a Push overload, or this
		// line stops compiling.
		LuaScriptMgr.Push(L, obj.EndBattlePage);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BattleLoseIsTowerMode(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name BattleLoseIsTowerMode");
			else
				LuaDLL.luaL_error(L, "attempt to index BattleLoseIsTowerMode on a nil value");
		}

		// The getter reads BattleLoseIsTowerMode and pushes it unchanged; any interpretation of
		// the value is left to the calling script.
		LuaScriptMgr.Push(L, obj.BattleLoseIsTowerMode);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SeaBattleVictoryActivityId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// The member name is written into each message by hand, so copying this block for a
			// new member means updating both strings and the member read.
			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name SeaBattleVictoryActivityId");
			else
				LuaDLL.luaL_error(L, "attempt to index SeaBattleVictoryActivityId on a nil value");
		}

		LuaScriptMgr.Push(L, obj.SeaBattleVictoryActivityId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SeaBattleVictoryActivityOverInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name SeaBattleVictoryActivityOverInfo");
			else
				LuaDLL.luaL_error(L, "attempt to index SeaBattleVictoryActivityOverInfo on a nil value");
		}

		// This goes through Push like the other SeaBattleVictory getters, so its declared type
		// selects the overload.
		LuaScriptMgr.Push(L, obj.SeaBattleVictoryActivityOverInfo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SeaBattleVictoryQuicklyFight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name SeaBattleVictoryQuicklyFight");
			else
				LuaDLL.luaL_error(L, "attempt to index SeaBattleVictoryQuicklyFight on a nil value");
		}

		// Once the null check passes, the getter has no other failure branch; whatever this member
		// holds is pushed as is.
		LuaScriptMgr.Push(L, obj.SeaBattleVictoryQuicklyFight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EndBattlePopPageParam(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name EndBattlePopPageParam");
			else
				LuaDLL.luaL_error(L, "attempt to index EndBattlePopPageParam on a nil value");
		}

		// EndBattlePopPage goes through Push, but its Param member is handed to PushObject.
		LuaScriptMgr.PushObject(L, obj.EndBattlePopPageParam);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Shop(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name Shop");
			else
				LuaDLL.luaL_error(L, "attempt to index Shop on a nil value");
		}

		// Shop goes through the same PushObject path as the other object-valued members, with one
		// result reported.
		LuaScriptMgr.PushObject(L, obj.Shop);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Ship(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name Ship");
			else
				LuaDLL.luaL_error(L, "attempt to index Ship on a nil value");
		}

		// The Ship getter checks only the owning instance, not the member, before pushing.
		LuaScriptMgr.PushObject(L, obj.Ship);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnlockBook(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name UnlockBook");
			else
				LuaDLL.luaL_error(L, "attempt to index UnlockBook on a nil value");
		}

		// Push again, like the EndBattle and SeaBattleVictory groups; the overload follows
		// UnlockBook's declared type.
		LuaScriptMgr.Push(L, obj.UnlockBook);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShowNameA(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name ShowNameA");
			else
				LuaDLL.luaL_error(L, "attempt to index ShowNameA on a nil value");
		}

		// ShowNameA is pushed through Push, so it is subject to the same overload rule as the
		// other Push members.
		LuaScriptMgr.Push(L, obj.ShowNameA);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DanmuNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name DanmuNum");
			else
				LuaDLL.luaL_error(L, "attempt to index DanmuNum on a nil value");
		}

		// DanmuNum is read and pushed in a single step, with no range or default applied here.
		LuaScriptMgr.Push(L, obj.DanmuNum);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Book(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name Book");
			else
				LuaDLL.luaL_error(L, "attempt to index Book on a nil value");
		}

		// Book goes through PushObject, unlike UnlockBook above, which uses Push.
		LuaScriptMgr.PushObject(L, obj.Book);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BookAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name BookAdd");
			else
				LuaDLL.luaL_error(L, "attempt to index BookAdd on a nil value");
		}

		// BookAdd is pushed as found on obj; a null member is passed on to PushObject without any
		// check.
		LuaScriptMgr.PushObject(L, obj.BookAdd);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SevenDaysData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name SevenDaysData");
			else
				LuaDLL.luaL_error(L, "attempt to index SevenDaysData on a nil value");
		}

		// The getter is static and keeps no wrapper instance; L and the object at index 1 are its
		// only inputs.
		LuaScriptMgr.PushObject(L, obj.SevenDaysData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ThirdWeekActivityData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name ThirdWeekActivityData");
			else
				LuaDLL.luaL_error(L, "attempt to index ThirdWeekActivityData on a nil value");
		}

		// The order is fixed: look up index 1, cast, check for null, then push. Reading the member
		// before the check would dereference a null obj.
		LuaScriptMgr.PushObject(L, obj.ThirdWeekActivityData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FourthWeekActivityData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name FourthWeekActivityData");
			else
				LuaDLL.luaL_error(L, "attempt to index FourthWeekActivityData on a nil value");
		}

		// Same object path as ThirdWeekActivityData; the two getters share no code and are edited
		// independently.
		LuaScriptMgr.PushObject(L, obj.FourthWeekActivityData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Explore(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name Explore");
			else
				LuaDLL.luaL_error(L, "attempt to index Explore on a nil value");
		}

		// Explore is pushed with PushObject, and one stack value is reported.
		LuaScriptMgr.PushObject(L, obj.Explore);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Friend(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name Friend");
			else
				LuaDLL.luaL_error(L, "attempt to index Friend on a nil value");
		}

		// The message chosen above for a missing instance depends only on whether argument 1 is a
		// table.
		LuaScriptMgr.PushObject(L, obj.Friend);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Lottery(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name Lottery");
			else
				LuaDLL.luaL_error(L, "attempt to index Lottery on a nil value");
		}

		// Lottery is read from the instance resolved at index 1, not from any cached player
		// object.
		LuaScriptMgr.PushObject(L, obj.Lottery);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActivityLottery(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name ActivityLottery");
			else
				LuaDLL.luaL_error(L, "attempt to index ActivityLottery on a nil value");
		}

		// The structure matches Lottery, but a separate member is read; the error strings name
		// ActivityLottery so failures can be told apart.
		LuaScriptMgr.PushObject(L, obj.ActivityLottery);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EquipLottery(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name EquipLottery");
			else
				LuaDLL.luaL_error(L, "attempt to index EquipLottery on a nil value");
		}

		// EquipLottery follows the same pattern and goes through PushObject.
		LuaScriptMgr.PushObject(L, obj.EquipLottery);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SceneMgr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name SceneMgr");
			else
				LuaDLL.luaL_error(L, "attempt to index SceneMgr on a nil value");
		}

		// SceneMgr is read as a member of obj here; the getter does not reach it any other way.
		LuaScriptMgr.PushObject(L, obj.SceneMgr);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TheWorldOfAdventureData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name TheWorldOfAdventureData");
			else
				LuaDLL.luaL_error(L, "attempt to index TheWorldOfAdventureData on a nil value");
		}

		// TheWorldOfAdventureData is pushed unchanged after the instance check.
		LuaScriptMgr.PushObject(L, obj.TheWorldOfAdventureData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GuildMgr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name GuildMgr");
			else
				LuaDLL.luaL_error(L, "attempt to index GuildMgr on a nil value");
		}

		// Like the other getters, this one leaves exactly one value for Lua on success.
		LuaScriptMgr.PushObject(L, obj.GuildMgr);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GuildBattleData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name GuildBattleData");
			else
				LuaDLL.luaL_error(L, "attempt to index GuildBattleData on a nil value");
		}

		// GuildBattleData goes through PushObject; no guild-specific check happens in this getter.
		LuaScriptMgr.PushObject(L, obj.GuildBattleData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VIP(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name VIP");
			else
				LuaDLL.luaL_error(L, "attempt to index VIP on a nil value");
		}

		// VIP is pushed with PushObject, so its value reaches Lua through the object path rather
		// than a Push overload.
		LuaScriptMgr.PushObject(L, obj.VIP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ExpeditionMgr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name ExpeditionMgr");
			else
				LuaDLL.luaL_error(L, "attempt to index ExpeditionMgr on a nil value");
		}

		// ExpeditionMgr is read only after the null check, in the same order as the other getters.
		LuaScriptMgr.PushObject(L, obj.ExpeditionMgr);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CrossServiceResourceMgr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name CrossServiceResourceMgr");
			else
				LuaDLL.luaL_error(L, "attempt to index CrossServiceResourceMgr on a nil value");
		}

		// A non-table, non-nil argument 1 still reports the nil-value message for
		// CrossServiceResourceMgr.
		LuaScriptMgr.PushObject(L, obj.CrossServiceResourceMgr);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VipChargeInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name VipChargeInfo");
			else
				LuaDLL.luaL_error(L, "attempt to index VipChargeInfo on a nil value");
		}

		// VipChargeInfo is pushed separately from VIP; each has its own getter and its own error
		// strings.
		LuaScriptMgr.PushObject(L, obj.VipChargeInfo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BattleResult(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) 
				LuaDLL.luaL_error(L, "unknown member name BattleResult");
			else
				LuaDLL.luaL_error(L, "attempt to index BattleResult on a nil value");
		}

		// BattleResult is pushed as the object currently held by obj, and the getter reports a
		// single result.
		LuaScriptMgr.PushObject(L, obj.BattleResult);
		return 1;
	}
}
