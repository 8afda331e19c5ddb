/*
 * Lets Lua scripts read the members of a LocalPlayerInfoData instance, with one static callback
 * per member. Every getter follows the same path. It reads the value at stack slot 1 of L through
 * LuaScriptMgr.GetLuaObject and casts it to LocalPlayerInfoData. If that gives null, it raises a
 * Lua error whose wording depends on whether slot 1 holds a table. Otherwise it pushes the
 * member's value and returns 1, the count of results it left on the Lua stack. The getters keep no
 * state of their own and write nothing back to the instance, so they can be called in any order
 * and any number of times.
 */
using System;
using LuaInterface;
using System.Collections.Generic;

/// <summary>
/// The LocalPlayerInfoData accessors that Register lists and no other piece of the class holds.
/// </summary>
public partial class LocalPlayerInfoDataWrap
{
	/// <summary>
	/// The attribute marks this static method as a native callback of the LuaCSFunction delegate
	/// type, which AOT platforms need before a managed method can be passed to the Lua runtime as a
	/// function pointer. The int it returns is the number of values the getter left on the Lua
	/// stack.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AllServerList(IntPtr L)
	{
		// Slot 1 holds the value being indexed. GetLuaObject maps whatever Lua value sits there to
		// a managed object, and a null result is handled below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// The cast runs before the null test. A null o stays null, but a non-null object of
		// another type throws InvalidCastException here, so the Lua messages below cover only the
		// null case.
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		// Both branches call luaL_error, which in the Lua C API raises an error and does not
		// return, so the Push below is reached only with a non-null obj.
		if (obj == null)
		{
			// The Lua type of slot 1 is read only to choose the wording of the message; it does
			// not change the outcome.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// Example: if slot 1 is a table and no LocalPlayerInfoData was found for it, the
			// message is "unknown member name AllServerList". If slot 1 is nil, a number or
			// anything else that is not a table, the message says a nil value was indexed.
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AllServerList");
			else
				LuaDLL.luaL_error(L, "attempt to index AllServerList on a nil value");
		}

		// The declared type of AllServerList is what LuaScriptMgr.Push is bound to at compile
		// time, so changing that member's type on LocalPlayerInfoData changes how the value
		// reaches Lua without any edit here.
		LuaScriptMgr.Push(L, obj.AllServerList);
		// Returning 1 tells Lua to take exactly the one value just pushed as the result of the
		// read. Returning 0 would make the read yield nil.
		return 1;
	}

	/// <summary>
	/// Same path as get_AllServerList but reads AllUserInfo. Both error strings name AllUserInfo,
	/// so a Lua error points to the member that was actually requested.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AllUserInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AllUserInfo");
			else
				LuaDLL.luaL_error(L, "attempt to index AllUserInfo on a nil value");
		}

		LuaScriptMgr.Push(L, obj.AllUserInfo);
		return 1;
	}

	/// <summary>
	/// Pushes obj.AlliCoin as the single result. Reading it never changes the instance, so Lua may
	/// poll it as often as needed.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AlliCoin(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AlliCoin");
			else
				LuaDLL.luaL_error(L, "attempt to index AlliCoin on a nil value");
		}

		LuaScriptMgr.Push(L, obj.AlliCoin);
		return 1;
	}

	/// <summary>
	/// Returns ArenaCoin of the LocalPlayerInfoData at slot 1. With nil in slot 1, Lua sees
	/// "attempt to index ArenaCoin on a nil value" and nothing reaches Push.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ArenaCoin(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ArenaCoin");
			else
				LuaDLL.luaL_error(L, "attempt to index ArenaCoin on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ArenaCoin);
		return 1;
	}

	/// <summary>
	/// Reads BlackMarketCoin. A non-null value of another managed type at slot 1 fails at the cast
	/// with InvalidCastException instead of reaching either Lua error message.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_BlackMarketCoin(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name BlackMarketCoin");
			else
				LuaDLL.luaL_error(L, "attempt to index BlackMarketCoin on a nil value");
		}

		LuaScriptMgr.Push(L, obj.BlackMarketCoin);
		return 1;
	}

	/// <summary>
	/// Gives Lua the current ChangeNameNum of the instance at slot 1, converted by the Push binding
	/// that matches the member's declared type.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ChangeNameNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ChangeNameNum");
			else
				LuaDLL.luaL_error(L, "attempt to index ChangeNameNum on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ChangeNameNum);
		return 1;
	}

	/// <summary>
	/// Pushes Cid. The error branch tests only whether slot 1 is a table. Any non-table value for
	/// which GetLuaObject yields null gets the nil-value wording, even if that value is not nil.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Cid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Cid");
			else
				LuaDLL.luaL_error(L, "attempt to index Cid on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Cid);
		return 1;
	}

	/// <summary>
	/// Reads Credit at call time, so Lua receives the value as it stands at the moment of this
	/// read.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Credit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Credit");
			else
				LuaDLL.luaL_error(L, "attempt to index Credit on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Credit);
		return 1;
	}

	/// <summary>
	/// Returns CurServerId. Like every getter here, it leaves exactly one value on the stack when
	/// it succeeds.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CurServerId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CurServerId");
			else
				LuaDLL.luaL_error(L, "attempt to index CurServerId on a nil value");
		}

		LuaScriptMgr.Push(L, obj.CurServerId);
		return 1;
	}

	/// <summary>
	/// Pushes CurrentExp. A script that wants CurrentExp and MaxExp together makes two separate
	/// calls, and each repeats the slot-1 lookup and the null check.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CurrentExp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CurrentExp");
			else
				LuaDLL.luaL_error(L, "attempt to index CurrentExp on a nil value");
		}

		LuaScriptMgr.Push(L, obj.CurrentExp);
		return 1;
	}

	/// <summary>
	/// Reads CurrentStamina. MaxStamina and ShowStamina have their own getters, and no value here
	/// is derived from another; each is pushed exactly as the member returns it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CurrentStamina(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CurrentStamina");
			else
				LuaDLL.luaL_error(L, "attempt to index CurrentStamina on a nil value");
		}

		LuaScriptMgr.Push(L, obj.CurrentStamina);
		return 1;
	}

	/// <summary>
	/// Pushes DeviceUid as stored on the instance, with no formatting or checking of the value on
	/// the C# side.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_DeviceUid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DeviceUid");
			else
				LuaDLL.luaL_error(L, "attempt to index DeviceUid on a nil value");
		}

		LuaScriptMgr.Push(L, obj.DeviceUid);
		return 1;
	}

	/// <summary>
	/// Gives Lua EnchantAchievement. The error strings are literal copies of the member name, so
	/// renaming the member means editing both messages as well as the Push line.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_EnchantAchievement(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EnchantAchievement");
			else
				LuaDLL.luaL_error(L, "attempt to index EnchantAchievement on a nil value");
		}

		LuaScriptMgr.Push(L, obj.EnchantAchievement);
		return 1;
	}

	/// <summary>
	/// Reads Energy from the object at slot 1 and returns one result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Energy(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Energy");
			else
				LuaDLL.luaL_error(L, "attempt to index Energy on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Energy);
		return 1;
	}

	/// <summary>
	/// Pushes EnergyBuyCnt unchanged. This getter applies no range check to the count.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_EnergyBuyCnt(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EnergyBuyCnt");
			else
				LuaDLL.luaL_error(L, "attempt to index EnergyBuyCnt on a nil value");
		}

		LuaScriptMgr.Push(L, obj.EnergyBuyCnt);
		return 1;
	}

	/// <summary>
	/// Returns EnterBaseBossBattleTimes. If slot 1 holds a table with no mapped object, the error
	/// reads "unknown member name EnterBaseBossBattleTimes".
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_EnterBaseBossBattleTimes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EnterBaseBossBattleTimes");
			else
				LuaDLL.luaL_error(L, "attempt to index EnterBaseBossBattleTimes on a nil value");
		}

		LuaScriptMgr.Push(L, obj.EnterBaseBossBattleTimes);
		return 1;
	}

	/// <summary>
	/// Reads ExpeditonCoin, spelled as the member is declared. Both error strings use the same
	/// spelling, so messages match the member exactly.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ExpeditonCoin(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ExpeditonCoin");
			else
				LuaDLL.luaL_error(L, "attempt to index ExpeditonCoin on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ExpeditonCoin);
		return 1;
	}

	/// <summary>
	/// Pushes FellowLevelMax, reading it once per Lua access in the same way as any other member.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FellowLevelMax(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name FellowLevelMax");
			else
				LuaDLL.luaL_error(L, "attempt to index FellowLevelMax on a nil value");
		}

		LuaScriptMgr.Push(L, obj.FellowLevelMax);
		return 1;
	}

	/// <summary>
	/// Reads FightPower as it stands. FightPowerDirty is exposed by its own getter, and this one
	/// does not consult it before pushing.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FightPower(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name FightPower");
			else
				LuaDLL.luaL_error(L, "attempt to index FightPower on a nil value");
		}

		LuaScriptMgr.Push(L, obj.FightPower);
		return 1;
	}

	/// <summary>
	/// Pushes the FightPowerDirty flag as it currently reads. This method only reads it and
	/// triggers nothing else.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FightPowerDirty(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name FightPowerDirty");
			else
				LuaDLL.luaL_error(L, "attempt to index FightPowerDirty on a nil value");
		}

		LuaScriptMgr.Push(L, obj.FightPowerDirty);
		return 1;
	}

	/// <summary>
	/// Returns FirstPayState of the instance at slot 1, one value per call.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FirstPayState(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name FirstPayState");
			else
				LuaDLL.luaL_error(L, "attempt to index FirstPayState on a nil value");
		}

		LuaScriptMgr.Push(L, obj.FirstPayState);
		return 1;
	}

	/// <summary>
	/// Reads FrendPoint, named as declared on LocalPlayerInfoData. The same spelling appears in
	/// both error strings.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FrendPoint(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name FrendPoint");
			else
				LuaDLL.luaL_error(L, "attempt to index FrendPoint on a nil value");
		}

		LuaScriptMgr.Push(L, obj.FrendPoint);
		return 1;
	}

	/// <summary>
	/// Despite the Get prefix, GetBaseBossSkipVipLv is read here without call parentheses, so what
	/// Lua receives is the member's value, pushed through the same path as any field read.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GetBaseBossSkipVipLv(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name GetBaseBossSkipVipLv");
			else
				LuaDLL.luaL_error(L, "attempt to index GetBaseBossSkipVipLv on a nil value");
		}

		LuaScriptMgr.Push(L, obj.GetBaseBossSkipVipLv);
		return 1;
	}

	/// <summary>
	/// Pushes Gold. ShowGold has a separate getter; this one returns the raw member and does not
	/// compare the two.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Gold(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Gold");
			else
				LuaDLL.luaL_error(L, "attempt to index Gold on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Gold);
		return 1;
	}

	/// <summary>
	/// Reads GoldBuyCnt from the object at slot 1. A nil receiver fails with the nil-value message
	/// before the member is touched.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GoldBuyCnt(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name GoldBuyCnt");
			else
				LuaDLL.luaL_error(L, "attempt to index GoldBuyCnt on a nil value");
		}

		LuaScriptMgr.Push(L, obj.GoldBuyCnt);
		return 1;
	}

	/// <summary>
	/// Returns GuildLeaveTime as stored, with no conversion between time units or formats in this
	/// method.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GuildLeaveTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name GuildLeaveTime");
			else
				LuaDLL.luaL_error(L, "attempt to index GuildLeaveTime on a nil value");
		}

		LuaScriptMgr.Push(L, obj.GuildLeaveTime);
		return 1;
	}

	/// <summary>
	/// Pushes the HasShowMainCityRole member as it is currently set; the getter does not reset or
	/// otherwise change it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HasShowMainCityRole(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name HasShowMainCityRole");
			else
				LuaDLL.luaL_error(L, "attempt to index HasShowMainCityRole on a nil value");
		}

		LuaScriptMgr.Push(L, obj.HasShowMainCityRole);
		return 1;
	}

	/// <summary>
	/// Hands Lua whatever Inventory refers to, converted by the Push binding for its declared type.
	/// A null Inventory is passed to Push as is rather than caught here.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Inventory(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Inventory");
			else
				LuaDLL.luaL_error(L, "attempt to index Inventory on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Inventory);
		return 1;
	}

	/// <summary>
	/// Reads IsShowDailyTaskTip and returns it as the single result of the field access.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsShowDailyTaskTip(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsShowDailyTaskTip");
			else
				LuaDLL.luaL_error(L, "attempt to index IsShowDailyTaskTip on a nil value");
		}

		LuaScriptMgr.Push(L, obj.IsShowDailyTaskTip);
		return 1;
	}

	/// <summary>
	/// Pushes IsShowStaminaOverflow. The getter does not itself compare CurrentStamina with
	/// MaxStamina.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsShowStaminaOverflow(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsShowStaminaOverflow");
			else
				LuaDLL.luaL_error(L, "attempt to index IsShowStaminaOverflow on a nil value");
		}

		LuaScriptMgr.Push(L, obj.IsShowStaminaOverflow);
		return 1;
	}

	/// <summary>
	/// Returns IsStaminaStatusGot, read fresh on every Lua access rather than cached by this class.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsStaminaStatusGot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsStaminaStatusGot");
			else
				LuaDLL.luaL_error(L, "attempt to index IsStaminaStatusGot on a nil value");
		}

		LuaScriptMgr.Push(L, obj.IsStaminaStatusGot);
		return 1;
	}

	/// <summary>
	/// Pushes LeadID. LeadIconID has its own getter below, and the two are not combined here.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LeadID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name LeadID");
			else
				LuaDLL.luaL_error(L, "attempt to index LeadID on a nil value");
		}

		LuaScriptMgr.Push(L, obj.LeadID);
		return 1;
	}

	/// <summary>
	/// Reads LeadIconID. With a table in slot 1 and no mapped object, Lua gets "unknown member name
	/// LeadIconID".
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LeadIconID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name LeadIconID");
			else
				LuaDLL.luaL_error(L, "attempt to index LeadIconID on a nil value");
		}

		LuaScriptMgr.Push(L, obj.LeadIconID);
		return 1;
	}

	/// <summary>
	/// Returns Level of the instance at slot 1. It is pushed without range checks, so whatever
	/// value the member holds reaches Lua.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Level");
			else
				LuaDLL.luaL_error(L, "attempt to index Level on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Level);
		return 1;
	}

	/// <summary>
	/// Pushes the LianTongPackage member as declared, using the same null check and error wording
	/// as the other getters.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LianTongPackage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name LianTongPackage");
			else
				LuaDLL.luaL_error(L, "attempt to index LianTongPackage on a nil value");
		}

		LuaScriptMgr.Push(L, obj.LianTongPackage);
		return 1;
	}

	/// <summary>
	/// Reads LoginExtension and lets the Push binding for its declared type decide how it appears
	/// in Lua. A null value is not intercepted here.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LoginExtension(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name LoginExtension");
			else
				LuaDLL.luaL_error(L, "attempt to index LoginExtension on a nil value");
		}

		LuaScriptMgr.Push(L, obj.LoginExtension);
		return 1;
	}

	/// <summary>
	/// Returns MaxEnergy. Energy is fetched by its own call, so a script comparing the two makes
	/// two trips through the slot-1 lookup.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MaxEnergy(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name MaxEnergy");
			else
				LuaDLL.luaL_error(L, "attempt to index MaxEnergy on a nil value");
		}

		LuaScriptMgr.Push(L, obj.MaxEnergy);
		return 1;
	}

	/// <summary>
	/// Pushes MaxExp unchanged. Any ratio such as CurrentExp over MaxExp has to be worked out by
	/// the Lua caller, and a zero MaxExp is passed through as is.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MaxExp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name MaxExp");
			else
				LuaDLL.luaL_error(L, "attempt to index MaxExp on a nil value");
		}

		LuaScriptMgr.Push(L, obj.MaxExp);
		return 1;
	}

	/// <summary>
	/// Reads MaxStamina from the object at slot 1 and returns one result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MaxStamina(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name MaxStamina");
			else
				LuaDLL.luaL_error(L, "attempt to index MaxStamina on a nil value");
		}

		LuaScriptMgr.Push(L, obj.MaxStamina);
		return 1;
	}

	/// <summary>
	/// Pushes Might as held by the instance. FightPower is a separate member with its own getter
	/// and is not consulted here.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Might(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Might");
			else
				LuaDLL.luaL_error(L, "attempt to index Might on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Might);
		return 1;
	}

	/// <summary>
	/// Returns MonthCard in whatever form its declared type gives it, as one value on the stack.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MonthCard(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name MonthCard");
			else
				LuaDLL.luaL_error(L, "attempt to index MonthCard on a nil value");
		}

		LuaScriptMgr.Push(L, obj.MonthCard);
		return 1;
	}

	/// <summary>
	/// Pushes Name. NickName and RealName are separate members with separate getters, and this one
	/// returns only Name.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Name");
			else
				LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	/// <summary>
	/// Reads NickName. A null string member is passed straight to Push, and no empty-string
	/// substitution happens here.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_NickName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name NickName");
			else
				LuaDLL.luaL_error(L, "attempt to index NickName on a nil value");
		}

		LuaScriptMgr.Push(L, obj.NickName);
		return 1;
	}

	/// <summary>
	/// Returns the NotifyEnabled member; this getter only reads it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_NotifyEnabled(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name NotifyEnabled");
			else
				LuaDLL.luaL_error(L, "attempt to index NotifyEnabled on a nil value");
		}

		LuaScriptMgr.Push(L, obj.NotifyEnabled);
		return 1;
	}

	/// <summary>
	/// Pushes PackageList as the instance references it, with no filtering, sorting or copying done
	/// in this method.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_PackageList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name PackageList");
			else
				LuaDLL.luaL_error(L, "attempt to index PackageList on a nil value");
		}

		LuaScriptMgr.Push(L, obj.PackageList);
		return 1;
	}

	/// <summary>
	/// Returns the Password member exactly as stored, with no masking or transformation in this
	/// method.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Password(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Password");
			else
				LuaDLL.luaL_error(L, "attempt to index Password on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Password);
		return 1;
	}

	/// <summary>
	/// Reads PlatformId from the object at slot 1 and returns one result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_PlatformId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name PlatformId");
			else
				LuaDLL.luaL_error(L, "attempt to index PlatformId on a nil value");
		}

		LuaScriptMgr.Push(L, obj.PlatformId);
		return 1;
	}

	/// <summary>
	/// Pushes PortraitFrameIconID. PortraitIconID is a separate member read by the next getter.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_PortraitFrameIconID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name PortraitFrameIconID");
			else
				LuaDLL.luaL_error(L, "attempt to index PortraitFrameIconID on a nil value");
		}

		LuaScriptMgr.Push(L, obj.PortraitFrameIconID);
		return 1;
	}

	/// <summary>
	/// Returns PortraitIconID. With nil in slot 1, Lua sees "attempt to index PortraitIconID on a
	/// nil value".
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_PortraitIconID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name PortraitIconID");
			else
				LuaDLL.luaL_error(L, "attempt to index PortraitIconID on a nil value");
		}

		LuaScriptMgr.Push(L, obj.PortraitIconID);
		return 1;
	}

	/// <summary>
	/// Pushes RealName as stored. A null value goes to Push without a check.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RealName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name RealName");
			else
				LuaDLL.luaL_error(L, "attempt to index RealName on a nil value");
		}

		LuaScriptMgr.Push(L, obj.RealName);
		return 1;
	}

	/// <summary>
	/// Reads RecommendServerList. It is pushed independently of AllServerList, and the getter does
	/// not check that one is contained in the other.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RecommendServerList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name RecommendServerList");
			else
				LuaDLL.luaL_error(L, "attempt to index RecommendServerList on a nil value");
		}

		LuaScriptMgr.Push(L, obj.RecommendServerList);
		return 1;
	}

	/// <summary>
	/// Returns ServerCount as the member holds it. It is not recomputed here from AllServerList.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ServerCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ServerCount");
			else
				LuaDLL.luaL_error(L, "attempt to index ServerCount on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ServerCount);
		return 1;
	}

	/// <summary>
	/// Pushes the Session member as stored on the instance, untouched by this method.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Session(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Session");
			else
				LuaDLL.luaL_error(L, "attempt to index Session on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Session);
		return 1;
	}

	/// <summary>
	/// Reads ShipFame and returns one result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ShipFame(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ShipFame");
			else
				LuaDLL.luaL_error(L, "attempt to index ShipFame on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ShipFame);
		return 1;
	}

	/// <summary>
	/// Pushes ShowChampionGuildName. The getter reads the member once and writes nothing back.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ShowChampionGuildName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ShowChampionGuildName");
			else
				LuaDLL.luaL_error(L, "attempt to index ShowChampionGuildName on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ShowChampionGuildName);
		return 1;
	}

	/// <summary>
	/// Returns ShowCredit. Credit has its own getter; this one passes ShowCredit through without
	/// relating it to Credit.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ShowCredit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ShowCredit");
			else
				LuaDLL.luaL_error(L, "attempt to index ShowCredit on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ShowCredit);
		return 1;
	}

	/// <summary>
	/// Pushes ShowEnergy, which is separate from Energy and MaxEnergy; each of those is read by its
	/// own callback.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ShowEnergy(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ShowEnergy");
			else
				LuaDLL.luaL_error(L, "attempt to index ShowEnergy on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ShowEnergy);
		return 1;
	}

	/// <summary>
	/// Reads ShowGold. With a table in slot 1 and no mapped object, the error is "unknown member
	/// name ShowGold".
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ShowGold(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ShowGold");
			else
				LuaDLL.luaL_error(L, "attempt to index ShowGold on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ShowGold);
		return 1;
	}

	/// <summary>
	/// Returns ShowStamina as the instance holds it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ShowStamina(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ShowStamina");
			else
				LuaDLL.luaL_error(L, "attempt to index ShowStamina on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ShowStamina);
		return 1;
	}

	/// <summary>
	/// Pushes StaminaBuyCnt unchanged. This getter puts no upper or lower bound on it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_StaminaBuyCnt(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name StaminaBuyCnt");
			else
				LuaDLL.luaL_error(L, "attempt to index StaminaBuyCnt on a nil value");
		}

		LuaScriptMgr.Push(L, obj.StaminaBuyCnt);
		return 1;
	}

	/// <summary>
	/// Reads StaminaBuyTime and passes it through without any unit or format conversion.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_StaminaBuyTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name StaminaBuyTime");
			else
				LuaDLL.luaL_error(L, "attempt to index StaminaBuyTime on a nil value");
		}

		LuaScriptMgr.Push(L, obj.StaminaBuyTime);
		return 1;
	}

	/// <summary>
	/// Returns StaminaTimeClock as it stands at the moment of the Lua read. The getter does not
	/// advance or reset it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_StaminaTimeClock(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name StaminaTimeClock");
			else
				LuaDLL.luaL_error(L, "attempt to index StaminaTimeClock on a nil value");
		}

		LuaScriptMgr.Push(L, obj.StaminaTimeClock);
		return 1;
	}

	/// <summary>
	/// Pushes SweepNum from the object at slot 1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SweepNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SweepNum");
			else
				LuaDLL.luaL_error(L, "attempt to index SweepNum on a nil value");
		}

		LuaScriptMgr.Push(L, obj.SweepNum);
		return 1;
	}

	/// <summary>
	/// Reads TeamCaptain. TeamMembers is exposed by the next getter, and the two are not checked
	/// against each other here.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TeamCaptain(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TeamCaptain");
			else
				LuaDLL.luaL_error(L, "attempt to index TeamCaptain on a nil value");
		}

		LuaScriptMgr.Push(L, obj.TeamCaptain);
		return 1;
	}

	/// <summary>
	/// Pushes TeamMembers as the instance references it. An empty or null collection is passed to
	/// Push without special handling.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TeamMembers(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TeamMembers");
			else
				LuaDLL.luaL_error(L, "attempt to index TeamMembers on a nil value");
		}

		LuaScriptMgr.Push(L, obj.TeamMembers);
		return 1;
	}

	/// <summary>
	/// Returns TodayDay as stored.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TodayDay(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TodayDay");
			else
				LuaDLL.luaL_error(L, "attempt to index TodayDay on a nil value");
		}

		LuaScriptMgr.Push(L, obj.TodayDay);
		return 1;
	}

	/// <summary>
	/// Pushes TodayRecharge. TotalRecharge and TotalRechargeToLua are separate members, and no sum
	/// or difference is formed here.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TodayRecharge(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TodayRecharge");
			else
				LuaDLL.luaL_error(L, "attempt to index TodayRecharge on a nil value");
		}

		LuaScriptMgr.Push(L, obj.TodayRecharge);
		return 1;
	}

	/// <summary>
	/// Reads TotalRecharge. TotalRechargeToLua has its own getter, so which of the two a script
	/// gets depends on the member name it uses.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TotalRecharge(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TotalRecharge");
			else
				LuaDLL.luaL_error(L, "attempt to index TotalRecharge on a nil value");
		}

		LuaScriptMgr.Push(L, obj.TotalRecharge);
		return 1;
	}

	/// <summary>
	/// Pushes TotalRechargeToLua through the same lookup, cast and null check as every other
	/// getter.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TotalRechargeToLua(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TotalRechargeToLua");
			else
				LuaDLL.luaL_error(L, "attempt to index TotalRechargeToLua on a nil value");
		}

		LuaScriptMgr.Push(L, obj.TotalRechargeToLua);
		return 1;
	}

	/// <summary>
	/// Returns TotalVipExp. VIPLv is a separate member and is not derived from this value in this
	/// method.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TotalVipExp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TotalVipExp");
			else
				LuaDLL.luaL_error(L, "attempt to index TotalVipExp on a nil value");
		}

		LuaScriptMgr.Push(L, obj.TotalVipExp);
		return 1;
	}

	/// <summary>
	/// Reads TreasureCoin. TreasureHighCoin and TreasureLowCoin follow, each with a getter of its
	/// own.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TreasureCoin(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TreasureCoin");
			else
				LuaDLL.luaL_error(L, "attempt to index TreasureCoin on a nil value");
		}

		LuaScriptMgr.Push(L, obj.TreasureCoin);
		return 1;
	}

	/// <summary>
	/// Pushes TreasureHighCoin from the object at slot 1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TreasureHighCoin(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TreasureHighCoin");
			else
				LuaDLL.luaL_error(L, "attempt to index TreasureHighCoin on a nil value");
		}

		LuaScriptMgr.Push(L, obj.TreasureHighCoin);
		return 1;
	}

	/// <summary>
	/// Returns TreasureLowCoin. A nil receiver yields "attempt to index TreasureLowCoin on a nil
	/// value".
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TreasureLowCoin(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TreasureLowCoin");
			else
				LuaDLL.luaL_error(L, "attempt to index TreasureLowCoin on a nil value");
		}

		LuaScriptMgr.Push(L, obj.TreasureLowCoin);
		return 1;
	}

	/// <summary>
	/// Pushes VIPLv as the instance holds it, with no bounds applied here.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_VIPLv(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name VIPLv");
			else
				LuaDLL.luaL_error(L, "attempt to index VIPLv on a nil value");
		}

		LuaScriptMgr.Push(L, obj.VIPLv);
		return 1;
	}

	/// <summary>
	/// Reads VIPPayList and pushes it as referenced. A null list is not caught in this method.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_VIPPayList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name VIPPayList");
			else
				LuaDLL.luaL_error(L, "attempt to index VIPPayList on a nil value");
		}

		LuaScriptMgr.Push(L, obj.VIPPayList);
		return 1;
	}

	/// <summary>
	/// Returns WakeDust and leaves one value on the stack.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_WakeDust(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name WakeDust");
			else
				LuaDLL.luaL_error(L, "attempt to index WakeDust on a nil value");
		}

		LuaScriptMgr.Push(L, obj.WakeDust);
		return 1;
	}

	/// <summary>
	/// Pushes WishRoueletteReplaceNum, named as declared. Both error strings use the same spelling.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_WishRoueletteReplaceNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name WishRoueletteReplaceNum");
			else
				LuaDLL.luaL_error(L, "attempt to index WishRoueletteReplaceNum on a nil value");
		}

		LuaScriptMgr.Push(L, obj.WishRoueletteReplaceNum);
		return 1;
	}

	/// <summary>
	/// Reads drawCardNum, the one member in this set that starts in lower case. The getter name,
	/// error strings and member access keep that case, because C# member lookups are
	/// case-sensitive.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_drawCardNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalPlayerInfoData obj = (LocalPlayerInfoData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name drawCardNum");
			else
				LuaDLL.luaL_error(L, "attempt to index drawCardNum on a nil value");
		}

		LuaScriptMgr.Push(L, obj.drawCardNum);
		return 1;
	}
}
