/*
 * Lets Lua scripts create `VipItem` objects and read or write their members through the
 * `LuaInterface` binding layer. `Register` builds two name tables, one of methods and one of
 * fields, and passes both to `LuaScriptMgr.RegisterLib`. Lua then calls the static callbacks below
 * with a raw state pointer. Each callback reads its arguments from the Lua stack and returns how
 * many results it pushed. Every field getter and setter first resolves stack slot 1 to a `VipItem`
 * and raises a Lua error if that fails. `Register` has to run on a live state before any script
 * uses the `VipItem` name.
 */
using System;
using LuaInterface;

public class VipItemWrap
{
	/// <summary>
	/// Evaluated once, when the wrapper class is initialized. `GetClassType` pushes this cached
	/// `Type` instead of calling `typeof` on each request.
	/// </summary>
	private static Type classType = typeof(VipItem);

	/// <summary>
	/// Called with the Lua state that scripts will run in. Nothing here checks whether the
	/// registration already happened, so the caller controls how many times it runs.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Maps Lua-visible names to callbacks. `New` is the name scripts use to construct an
		// instance, even though the C# callback is `_CreateVipItem`. `SetInfo` is called on an
		// instance, and `GetClassType` returns the reflected type.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("SetInfo", SetInfo),
			new LuaMethod("New", _CreateVipItem),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a getter and a setter under the key Lua code indexes with. For example,
		// `item.VipLevel` routes to `get_VipLevel` and `item.VipLevel = 5` routes to
		// `set_VipLevel`. `CanBuySkillPoint` is the only entry given a null setter, and no `set_`
		// callback exists for it.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("IsGetInfo", get_IsGetInfo, set_IsGetInfo),
			new LuaField("VipLevel", get_VipLevel, set_VipLevel),
			new LuaField("AlliSceneGold", get_AlliSceneGold, set_AlliSceneGold),
			new LuaField("AutoEnchant", get_AutoEnchant, set_AutoEnchant),
			new LuaField("BuyArenaCnt", get_BuyArenaCnt, set_BuyArenaCnt),
			new LuaField("BuyBigGoldCnt", get_BuyBigGoldCnt, set_BuyBigGoldCnt),
			new LuaField("BuyEnergyCnt", get_BuyEnergyCnt, set_BuyEnergyCnt),
			new LuaField("BuyGoldCnt", get_BuyGoldCnt, set_BuyGoldCnt),
			new LuaField("BuySkillCnt", get_BuySkillCnt, set_BuySkillCnt),
			new LuaField("BuyStaminaCnt", get_BuyStaminaCnt, set_BuyStaminaCnt),
			new LuaField("Credits", get_Credits, set_Credits),
			new LuaField("CreditsSweep", get_CreditsSweep, set_CreditsSweep),
			new LuaField("ExpeditionCnt", get_ExpeditionCnt, set_ExpeditionCnt),
			new LuaField("ExpeditionReward", get_ExpeditionReward, set_ExpeditionReward),
			new LuaField("FreeSweepCnt", get_FreeSweepCnt, set_FreeSweepCnt),
			new LuaField("RefreshArena", get_RefreshArena, set_RefreshArena),
			new LuaField("RefreshEliteCnt", get_RefreshEliteCnt, set_RefreshEliteCnt),
			new LuaField("SkillPointMax", get_SkillPointMax, set_SkillPointMax),
			new LuaField("SoldierCnt", get_SoldierCnt, set_SoldierCnt),
			new LuaField("SignAgainCnt", get_SignAgainCnt, set_SignAgainCnt),
			new LuaField("GlobalRankBuyTicketsTimes", get_GlobalRankBuyTicketsTimes, set_GlobalRankBuyTicketsTimes),
			new LuaField("ExpeditionResetTimes", get_ExpeditionResetTimes, set_ExpeditionResetTimes),
			new LuaField("ExpeditionFreeShipRepairTimes", get_ExpeditionFreeShipRepairTimes, set_ExpeditionFreeShipRepairTimes),
			new LuaField("ExpeditionBuyShipRepairTimes", get_ExpeditionBuyShipRepairTimes, set_ExpeditionBuyShipRepairTimes),
			new LuaField("CrossServiceResourceAccelerateTimes", get_CrossServiceResourceAccelerateTimes, set_CrossServiceResourceAccelerateTimes),
			new LuaField("CrossServiceResourceBuyRobTimes", get_CrossServiceResourceBuyRobTimes, set_CrossServiceResourceBuyRobTimes),
			new LuaField("MagicClashBuyTimes", get_MagicClashBuyTimes, set_MagicClashBuyTimes),
			new LuaField("GoldClashBuyTimes", get_GoldClashBuyTimes, set_GoldClashBuyTimes),
			new LuaField("CanBuySkillPoint", get_CanBuySkillPoint, null),
		};

		// Publishes the tables under the global library name `VipItem`, with `System.Object`
		// passed as the base type. Renaming the string here changes the name every script must
		// use.
		LuaScriptMgr.RegisterLib(L, "VipItem", typeof(VipItem), methods, fields, typeof(System.Object));
	}

	/// <summary>
	/// The attribute marks the method as a native-callable callback, which ahead-of-time compiled
	/// Mono builds need before native Lua can invoke a static C# method. The same attribute sits on
	/// every callback in this class.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateVipItem(IntPtr L)
	{
		// At entry the stack holds only this call's arguments, so its top index equals the
		// argument count.
		int count = LuaDLL.lua_gettop(L);

		// Exactly one argument is accepted. `VipItem.New()` and `VipItem.New(1, 2)` both take the
		// error branch.
		if (count == 1)
		{
			// The cast truncates a fractional Lua number toward zero, so `VipItem.New(2.9)` builds
			// `VipItem(2)` and `-2.9` gives `-2`.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			VipItem obj = new VipItem(arg0);
			// The new instance becomes the call's single result. Lua code then reaches its members
			// through the field table registered above.
			LuaScriptMgr.PushObject(L, obj);
			// Tells Lua that one value was pushed.
			return 1;
		}
		else
		{
			// Raises a Lua-side error naming `VipItem.New`, so a script sees the wrong argument
			// count as a script error.
			LuaDLL.luaL_error(L, "invalid arguments to method: VipItem.New");
			return 0;
		}
	}

	/// <summary>
	/// Takes no stack arguments. It pushes the cached `classType` field and reports one result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Pattern shared by every getter below: slot 1 holds the value being indexed. The getter
	/// resolves it, reports a Lua error if it is not a live object, otherwise pushes one member and
	/// returns 1. This one exposes `IsGetInfo`, which `set_IsGetInfo` stores as a boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsGetInfo(IntPtr L)
	{
		// Lua passes the indexed value first, so slot 1 is the `VipItem` the script wrote before
		// the dot.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		// If slot 1 maps to a C# object of some other type, this cast throws
		// `InvalidCastException` instead of producing null.
		VipItem target = (VipItem)obj;

		// Null here means slot 1 did not resolve to a C# object, for example a plain Lua table or
		// nil.
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table in slot 1 gets an "unknown member" message; nil or any other non-object gets
			// the "index on a nil value" message. The member name is built into both strings.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsGetInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsGetInfo on a nil value");
			}
		}

		// Pushes the member's current value, converted by `LuaScriptMgr.Push` to a Lua value.
		LuaScriptMgr.Push(L, target.IsGetInfo);
		// One result is on the stack for the indexing expression.
		return 1;
	}

	/// <summary>
	/// Reads `VipLevel`. `set_VipLevel` writes it from an `int`, so a script that stored 7.5 reads
	/// back 7.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_VipLevel(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name VipLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index VipLevel on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.VipLevel);
		return 1;
	}

	/// <summary>
	/// Reads `AlliSceneGold`. The null-target branch uses the same table-versus-nil message split,
	/// with this member's name in both strings.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AlliSceneGold(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AlliSceneGold");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AlliSceneGold on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.AlliSceneGold);
		return 1;
	}

	/// <summary>
	/// Reads `AutoEnchant`, the value last stored by `set_AutoEnchant` or by the C# side.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AutoEnchant(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoEnchant");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoEnchant on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.AutoEnchant);
		return 1;
	}

	/// <summary>
	/// Reads `BuyArenaCnt`. A script indexing a table instead of a `VipItem` with this key gets
	/// "unknown member name BuyArenaCnt".
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_BuyArenaCnt(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BuyArenaCnt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BuyArenaCnt on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.BuyArenaCnt);
		return 1;
	}

	/// <summary>
	/// Reads `BuyBigGoldCnt` from the `VipItem` in slot 1 and returns it as the single result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_BuyBigGoldCnt(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BuyBigGoldCnt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BuyBigGoldCnt on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.BuyBigGoldCnt);
		return 1;
	}

	/// <summary>
	/// Reads `BuyEnergyCnt`. The returned 1 is the number of values the indexing expression yields.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_BuyEnergyCnt(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BuyEnergyCnt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BuyEnergyCnt on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.BuyEnergyCnt);
		return 1;
	}

	/// <summary>
	/// Reads `BuyGoldCnt`. Values written through `set_BuyGoldCnt` arrive already truncated to
	/// whole numbers.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_BuyGoldCnt(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BuyGoldCnt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BuyGoldCnt on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.BuyGoldCnt);
		return 1;
	}

	/// <summary>
	/// Reads `BuySkillCnt`. A nil receiver reports "attempt to index BuySkillCnt on a nil value".
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_BuySkillCnt(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BuySkillCnt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BuySkillCnt on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.BuySkillCnt);
		return 1;
	}

	/// <summary>
	/// Reads `BuyStaminaCnt` using the shared resolve-check-push sequence.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_BuyStaminaCnt(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BuyStaminaCnt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BuyStaminaCnt on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.BuyStaminaCnt);
		return 1;
	}

	/// <summary>
	/// Reads `Credits`. `set_Credits` is its counterpart and stores an `int`.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Credits(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Credits");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Credits on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.Credits);
		return 1;
	}

	/// <summary>
	/// Reads `CreditsSweep`, which is separate from `Credits` and has its own getter and setter
	/// pair.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CreditsSweep(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CreditsSweep");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CreditsSweep on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.CreditsSweep);
		return 1;
	}

	/// <summary>
	/// Reads `ExpeditionCnt` from the object in slot 1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ExpeditionCnt(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ExpeditionCnt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ExpeditionCnt on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.ExpeditionCnt);
		return 1;
	}

	/// <summary>
	/// Reads `ExpeditionReward`. Scripts see whatever value the object holds at the moment of
	/// indexing.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ExpeditionReward(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ExpeditionReward");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ExpeditionReward on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.ExpeditionReward);
		return 1;
	}

	/// <summary>
	/// Reads `FreeSweepCnt`. The error strings name this member so a failing script points to the
	/// right field.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FreeSweepCnt(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FreeSweepCnt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FreeSweepCnt on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.FreeSweepCnt);
		return 1;
	}

	/// <summary>
	/// Reads `RefreshArena`, paired with `set_RefreshArena` under the same Lua key.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RefreshArena(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RefreshArena");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RefreshArena on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.RefreshArena);
		return 1;
	}

	/// <summary>
	/// Reads `RefreshEliteCnt` using the same resolve, check and push steps as the first getter.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RefreshEliteCnt(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RefreshEliteCnt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RefreshEliteCnt on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.RefreshEliteCnt);
		return 1;
	}

	/// <summary>
	/// Reads `SkillPointMax`. Writes come through `set_SkillPointMax` as truncated numbers.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SkillPointMax(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SkillPointMax");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SkillPointMax on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.SkillPointMax);
		return 1;
	}

	/// <summary>
	/// Reads `SoldierCnt` and returns it as one result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SoldierCnt(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SoldierCnt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SoldierCnt on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.SoldierCnt);
		return 1;
	}

	/// <summary>
	/// Reads `SignAgainCnt`. A nil or table receiver is reported through the `luaL_error` branch.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SignAgainCnt(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SignAgainCnt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SignAgainCnt on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.SignAgainCnt);
		return 1;
	}

	/// <summary>
	/// Reads `GlobalRankBuyTicketsTimes`. The Lua key is the full member name, spelled exactly as
	/// in the field table.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GlobalRankBuyTicketsTimes(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GlobalRankBuyTicketsTimes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GlobalRankBuyTicketsTimes on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.GlobalRankBuyTicketsTimes);
		return 1;
	}

	/// <summary>
	/// Reads `ExpeditionResetTimes` from the `VipItem` in slot 1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ExpeditionResetTimes(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ExpeditionResetTimes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ExpeditionResetTimes on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.ExpeditionResetTimes);
		return 1;
	}

	/// <summary>
	/// Reads `ExpeditionFreeShipRepairTimes`. It has a separate entry from
	/// `ExpeditionBuyShipRepairTimes`, so each keeps its own value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ExpeditionFreeShipRepairTimes(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ExpeditionFreeShipRepairTimes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ExpeditionFreeShipRepairTimes on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.ExpeditionFreeShipRepairTimes);
		return 1;
	}

	/// <summary>
	/// Reads `ExpeditionBuyShipRepairTimes` using the shared getter pattern.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ExpeditionBuyShipRepairTimes(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ExpeditionBuyShipRepairTimes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ExpeditionBuyShipRepairTimes on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.ExpeditionBuyShipRepairTimes);
		return 1;
	}

	/// <summary>
	/// Reads `CrossServiceResourceAccelerateTimes` and pushes it as the single result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CrossServiceResourceAccelerateTimes(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CrossServiceResourceAccelerateTimes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CrossServiceResourceAccelerateTimes on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.CrossServiceResourceAccelerateTimes);
		return 1;
	}

	/// <summary>
	/// Reads `CrossServiceResourceBuyRobTimes`. Its message strings carry this member's name.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CrossServiceResourceBuyRobTimes(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CrossServiceResourceBuyRobTimes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CrossServiceResourceBuyRobTimes on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.CrossServiceResourceBuyRobTimes);
		return 1;
	}

	/// <summary>
	/// Reads `MagicClashBuyTimes`, whose setter counterpart is `set_MagicClashBuyTimes`.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MagicClashBuyTimes(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MagicClashBuyTimes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MagicClashBuyTimes on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.MagicClashBuyTimes);
		return 1;
	}

	/// <summary>
	/// Reads `GoldClashBuyTimes` and returns one value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GoldClashBuyTimes(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GoldClashBuyTimes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GoldClashBuyTimes on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.GoldClashBuyTimes);
		return 1;
	}

	/// <summary>
	/// Reads `CanBuySkillPoint`. This is the only field registered without a setter, so Lua can
	/// read this value through the table but no C# callback writes it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CanBuySkillPoint(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CanBuySkillPoint");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CanBuySkillPoint on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.CanBuySkillPoint);
		return 1;
	}

	/// <summary>
	/// Pattern shared by every setter below: slot 1 is the object, slot 2 the member name and slot
	/// 3 the assigned value, as Lua passes them for an assignment such as `item.X = v`. The setter
	/// resolves slot 1 with the same error split as the getters, stores the value and pushes
	/// nothing.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsGetInfo(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsGetInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsGetInfo on a nil value");
			}
		}

		// Slot 3 is read with `GetBoolean`, which makes this the only setter here that does not go
		// through `GetNumber` and an `int` cast.
		target.IsGetInfo = LuaScriptMgr.GetBoolean(L, 3);
		// An assignment produces no values, so zero results are reported.
		return 0;
	}

	/// <summary>
	/// Stores `VipLevel`. The `(int)` cast truncates toward zero, so `item.VipLevel = 3.8` stores
	/// 3. A double outside the `int` range gives an unspecified result under C#'s unchecked
	/// conversion rules.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_VipLevel(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name VipLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index VipLevel on a nil value");
			}
		}

		target.VipLevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores `AlliSceneGold` from slot 3 as an `int`. For example, 150.5 becomes 150.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_AlliSceneGold(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AlliSceneGold");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AlliSceneGold on a nil value");
			}
		}

		target.AlliSceneGold = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores `AutoEnchant` as a truncated `int`. A script writing 1 or 0 gets exactly that value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_AutoEnchant(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoEnchant");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoEnchant on a nil value");
			}
		}

		target.AutoEnchant = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores `BuyArenaCnt`. A negative fractional value such as -1.5 truncates to -1, not -2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_BuyArenaCnt(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BuyArenaCnt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BuyArenaCnt on a nil value");
			}
		}

		target.BuyArenaCnt = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores `BuyBigGoldCnt` after resolving slot 1. An unresolved receiver raises the same
	/// message pair as `get_BuyBigGoldCnt`.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_BuyBigGoldCnt(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BuyBigGoldCnt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BuyBigGoldCnt on a nil value");
			}
		}

		target.BuyBigGoldCnt = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores `BuyEnergyCnt` from the number in slot 3.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_BuyEnergyCnt(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BuyEnergyCnt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BuyEnergyCnt on a nil value");
			}
		}

		target.BuyEnergyCnt = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores `BuyGoldCnt`. Assigning 2.99 stores 2 because the cast drops the fraction.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_BuyGoldCnt(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BuyGoldCnt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BuyGoldCnt on a nil value");
			}
		}

		target.BuyGoldCnt = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores `BuySkillCnt` as an `int` and returns no results.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_BuySkillCnt(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BuySkillCnt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BuySkillCnt on a nil value");
			}
		}

		target.BuySkillCnt = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores `BuyStaminaCnt` using the shared setter sequence.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_BuyStaminaCnt(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BuyStaminaCnt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BuyStaminaCnt on a nil value");
			}
		}

		target.BuyStaminaCnt = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores `Credits`. The value is read from slot 3, because slot 2 holds the string "Credits".
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Credits(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Credits");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Credits on a nil value");
			}
		}

		target.Credits = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores `CreditsSweep`, independent of `Credits`.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_CreditsSweep(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CreditsSweep");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CreditsSweep on a nil value");
			}
		}

		target.CreditsSweep = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores `ExpeditionCnt` as a truncated `int`.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ExpeditionCnt(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ExpeditionCnt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ExpeditionCnt on a nil value");
			}
		}

		target.ExpeditionCnt = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores `ExpeditionReward` from the Lua number in slot 3.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ExpeditionReward(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ExpeditionReward");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ExpeditionReward on a nil value");
			}
		}

		target.ExpeditionReward = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores `FreeSweepCnt`. A nil receiver reports "attempt to index FreeSweepCnt on a nil
	/// value".
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_FreeSweepCnt(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FreeSweepCnt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FreeSweepCnt on a nil value");
			}
		}

		target.FreeSweepCnt = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores `RefreshArena`. `get_RefreshArena` then reads back the truncated value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_RefreshArena(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RefreshArena");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RefreshArena on a nil value");
			}
		}

		target.RefreshArena = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores `RefreshEliteCnt` with the `(int)` conversion applied to slot 3.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_RefreshEliteCnt(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RefreshEliteCnt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RefreshEliteCnt on a nil value");
			}
		}

		target.RefreshEliteCnt = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores `SkillPointMax`. Writing 10.0 stores 10 and writing 10.9 also stores 10.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SkillPointMax(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SkillPointMax");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SkillPointMax on a nil value");
			}
		}

		target.SkillPointMax = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores `SoldierCnt` as an `int` and pushes nothing.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SoldierCnt(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SoldierCnt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SoldierCnt on a nil value");
			}
		}

		target.SoldierCnt = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores `SignAgainCnt` using the shared resolve and check steps before the write.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SignAgainCnt(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SignAgainCnt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SignAgainCnt on a nil value");
			}
		}

		target.SignAgainCnt = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores `GlobalRankBuyTicketsTimes` from slot 3.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_GlobalRankBuyTicketsTimes(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GlobalRankBuyTicketsTimes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GlobalRankBuyTicketsTimes on a nil value");
			}
		}

		target.GlobalRankBuyTicketsTimes = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores `ExpeditionResetTimes` as a truncated `int`.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ExpeditionResetTimes(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ExpeditionResetTimes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ExpeditionResetTimes on a nil value");
			}
		}

		target.ExpeditionResetTimes = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores `ExpeditionFreeShipRepairTimes`. Only this member changes; its Buy counterpart keeps
	/// its value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ExpeditionFreeShipRepairTimes(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ExpeditionFreeShipRepairTimes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ExpeditionFreeShipRepairTimes on a nil value");
			}
		}

		target.ExpeditionFreeShipRepairTimes = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores `ExpeditionBuyShipRepairTimes` from the number in slot 3.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ExpeditionBuyShipRepairTimes(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ExpeditionBuyShipRepairTimes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ExpeditionBuyShipRepairTimes on a nil value");
			}
		}

		target.ExpeditionBuyShipRepairTimes = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores `CrossServiceResourceAccelerateTimes` as an `int`, with the member name carried in
	/// both error strings.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_CrossServiceResourceAccelerateTimes(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CrossServiceResourceAccelerateTimes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CrossServiceResourceAccelerateTimes on a nil value");
			}
		}

		target.CrossServiceResourceAccelerateTimes = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores `CrossServiceResourceBuyRobTimes` using the shared setter pattern.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_CrossServiceResourceBuyRobTimes(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CrossServiceResourceBuyRobTimes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CrossServiceResourceBuyRobTimes on a nil value");
			}
		}

		target.CrossServiceResourceBuyRobTimes = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores `MagicClashBuyTimes` after truncating slot 3 to an `int`.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_MagicClashBuyTimes(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MagicClashBuyTimes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MagicClashBuyTimes on a nil value");
			}
		}

		target.MagicClashBuyTimes = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores `GoldClashBuyTimes`. It is the last `int` setter registered in the field table.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_GoldClashBuyTimes(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		VipItem target = (VipItem)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GoldClashBuyTimes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GoldClashBuyTimes on a nil value");
			}
		}

		target.GoldClashBuyTimes = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Instance method callback. The stack must hold exactly one value, the receiver, so scripts
	/// call it as `item:SetInfo()` with no other arguments. It pushes nothing and returns 0.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetInfo(IntPtr L)
	{
		// Rejects any other argument count, such as `item:SetInfo(1)`, before the receiver is
		// touched.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Fetches slot 1 as the receiving object. The `VipItem` string is passed alongside, and
		// the result is cast before the call.
		VipItem obj = (VipItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipItem");
		// Forwards to the C# method with no arguments, so any effect lives in `VipItem.SetInfo`
		// itself.
		obj.SetInfo();
		return 0;
	}
}
