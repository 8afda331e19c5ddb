/*
 * Exposes RoleVipLevelTable to Lua. Register gives the Lua state a library named RoleVipLevelTable
 * with seven callable functions, forty-two fields that have getters only, and TableBase as the
 * base type. Each callback reads its arguments from the Lua stack by position, calls the matching
 * member of RoleVipLevelTable, pushes any result and returns how many values it pushed. Every
 * field getter follows one pattern: it takes the object at slot 1, raises a Lua error that names
 * the field if the object is null, and otherwise pushes the property value. GetClassType depends
 * on the static classType field. Scripts can reach none of these callbacks until Register has run
 * on their Lua state.
 */
using LuaInterface;

/// <summary>
/// A static-only holder of callbacks that keeps no per-call state. Apart from the shared classType,
/// every value a callback works on comes from the Lua stack it is handed.
/// </summary>
public class RoleVipLevelTableWrap {
	/// <summary>
	/// Register this type to lua virtual machine.
	/// </summary>
	public static void Register(System.IntPtr L) {
		// The third argument is the managed type the library stands for. The first array maps Lua
		// function names to callbacks, and the second maps Lua field names to a getter and a
		// setter. Every setter here is null, so scripts get no way to assign these fields through
		// this binding. The trailing typeof(TableBase) names the base type. Each name string must
		// stay paired with its callback. Renaming a property on RoleVipLevelTable means changing
		// its getter, the two error texts in that getter and the entry here together.
		LuaScriptMgr.RegisterLib(L, "RoleVipLevelTable", typeof(RoleVipLevelTable), 
		new LuaMethod[] {
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("Serialize", Serialize),
			new LuaMethod("Deserialize", Deserialize),
			new LuaMethod("Parser", Parser),
			new LuaMethod("Converter", Converter),
			new LuaMethod("New", _CreateRoleVipLevelTable),
			new LuaMethod("GetClassType", GetClassType),			
		}, 
		new LuaField[] {
			new LuaField("AlmsCount", get_AlmsCount, null),
			new LuaField("AutoEnchant", get_AutoEnchant, null),
			new LuaField("BuyArenaCnt", get_BuyArenaCnt, null),
			new LuaField("BuyGoldCnt", get_BuyGoldCnt, null),
			new LuaField("BuySkillCnt", get_BuySkillCnt, null),
			new LuaField("BuyStaminaCnt", get_BuyStaminaCnt, null),
			new LuaField("BuyEnergyCnt", get_BuyEnergyCnt, null),
			new LuaField("ChestID", get_ChestID, null),
			new LuaField("Credits", get_Credits, null),
			new LuaField("RefreshArena", get_RefreshArena, null),
			new LuaField("RefreshEliteCnt", get_RefreshEliteCnt, null),
			new LuaField("SkillRecovery", get_SkillRecovery, null),
			new LuaField("ExploreOpenBoxCnt", get_ExploreOpenBoxCnt, null),
			new LuaField("MaxEnterTimesExplore", get_MaxEnterTimesExplore, null),
			new LuaField("MaxEnterTimesBadgeGame", get_MaxEnterTimesBadgeGame, null),
			new LuaField("MaxEnterTimesSeaBattle", get_MaxEnterTimesSeaBattle, null),
			new LuaField("TreasureShipGameBuyDiceMaxTimes", get_TreasureShipGameBuyDiceMaxTimes, null),
			new LuaField("TreasureShipGameCallCaptainMaxTimes", get_TreasureShipGameCallCaptainMaxTimes, null),
			new LuaField("AdventureShopCnt", get_AdventureShopCnt, null),
			new LuaField("GobalArenaShopCnt", get_GobalArenaShopCnt, null),
			new LuaField("AdventureSweepFreeNum", get_AdventureSweepFreeNum, null),
			new LuaField("AdventureSweepFreeRewardNum", get_AdventureSweepFreeRewardNum, null),
			new LuaField("AdventureSweepCreditsNum", get_AdventureSweepCreditsNum, null),
			new LuaField("TreasureShopCnt", get_TreasureShopCnt, null),
			new LuaField("NormalShopCnt", get_NormalShopCnt, null),
			new LuaField("HeroShopCnt", get_HeroShopCnt, null),
			new LuaField("ArenaShopCnt", get_ArenaShopCnt, null),
			new LuaField("AllianceShopCnt", get_AllianceShopCnt, null),
			new LuaField("AllianceWarShopCnt", get_AllianceWarShopCnt, null),
			new LuaField("SeaBattleMaxQuicklyFightTimes", get_SeaBattleMaxQuicklyFightTimes, null),
			new LuaField("EmphasiSprivilege", get_EmphasiSprivilege, null),
			new LuaField("Description", get_Description, null),
			new LuaField("GlobalRankBuyTicketsTimes", get_GlobalRankBuyTicketsTimes, null),
			new LuaField("YuanzhengResetNum", get_YuanzhengResetNum, null),
			new LuaField("YuanzhengReviveNum", get_YuanzhengReviveNum, null),
			new LuaField("YuanzhengBuyReviveNum", get_YuanzhengBuyReviveNum, null),
			new LuaField("GobalYuanzhengShopCnt", get_GobalYuanzhengShopCnt, null),
			new LuaField("FreightFightTimes", get_FreightFightTimes, null),
			new LuaField("FreightSpeedUpTimes", get_FreightSpeedUpTimes, null),
			new LuaField("AllianceNormalSceneChallengeNum", get_AllianceNormalSceneChallengeNum, null),
			new LuaField("AllianceNormalSceneChallengeBuyNum", get_AllianceNormalSceneChallengeBuyNum, null),
			new LuaField("GlobalResBuyTimes", get_GlobalResBuyTimes, null),
		}, typeof(TableBase));
	}

	/// <summary>
	/// Marks the method as callable from native code. Ahead-of-time compiled Mono builds need this
	/// for a static method handed over as a LuaCSFunction, and every callback in this class carries
	/// it for that reason.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateRoleVipLevelTable(System.IntPtr L) {
		// At entry, lua_gettop gives the number of values on this call's stack, which is the
		// number of arguments the script passed.
		int count = LuaDLL.lua_gettop(L);

		// Only the zero-argument form is accepted. RoleVipLevelTable.New() gives count 0 and
		// builds an object. RoleVipLevelTable:New() passes the value before the colon as a hidden
		// first argument, so count is 1 and the call takes the error branch.
		if (count == 0) {
			RoleVipLevelTable obj = new RoleVipLevelTable();
			// PushObject puts the new managed object on the stack as the constructor's single
			// result.
			LuaScriptMgr.PushObject(L, obj);
		} else {
			// Any nonzero argument count raises a Lua error. The return 0 that follows reports no
			// pushed results on this path.
			LuaDLL.luaL_error(L, "invalid arguments to method: RoleVipLevelTable.New");
			return 0;
		}

		// Returns 1 to match the single object pushed above.
		return 1;
	}

	/// <summary>
	/// Class::Type.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L) {
		// Pushes the System.Type stored in classType, so every call hands Lua the same Type value.
		// The method reads no arguments, so it behaves the same whether or not a receiver is
		// passed.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// This getter is the pattern for all the field getters below. Only the property it reads and
	/// the member name inside its two messages change from one getter to the next.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_AlmsCount(System.IntPtr L) {
		// Slot 1 holds the value being indexed. GetLuaObject maps it back to a managed object, and
		// the null check below covers the case where it yields none.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// A plain cast. A null reference stays null and reaches the check below. An object of some
		// other managed type throws InvalidCastException here, before any Lua error is raised.
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			// The Lua type of slot 1 picks which message the script sees, so the two kinds of bad
			// receiver can be told apart in the error text.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// When slot 1 is a Lua table with no managed object behind it, the error reports an
			// unknown member. Any other type, nil included, falls to the nil-index message.
			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name AlmsCount");
			} else {
				LuaDLL.luaL_error(L, "attempt to index AlmsCount on a nil value");
			}
		}

		// In standard Lua, luaL_error does not return, so this line runs only with a non-null obj.
		// The compiler picks the Push overload from the declared type of the property.
		LuaScriptMgr.Push(L, obj.AlmsCount);
		// The single pushed value becomes the result of the field access in the script, for
		// example the value of row.AlmsCount.
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_AutoEnchant(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name AutoEnchant");
			} else {
				LuaDLL.luaL_error(L, "attempt to index AutoEnchant on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AutoEnchant);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_BuyArenaCnt(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name BuyArenaCnt");
			} else {
				LuaDLL.luaL_error(L, "attempt to index BuyArenaCnt on a nil value");
			}
		}

		// Nothing is cached between calls. Each Lua read of BuyArenaCnt calls the property getter
		// again on the object passed in.
		LuaScriptMgr.Push(L, obj.BuyArenaCnt);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_BuyGoldCnt(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name BuyGoldCnt");
			} else {
				LuaDLL.luaL_error(L, "attempt to index BuyGoldCnt on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.BuyGoldCnt);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_BuySkillCnt(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name BuySkillCnt");
			} else {
				LuaDLL.luaL_error(L, "attempt to index BuySkillCnt on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.BuySkillCnt);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_BuyStaminaCnt(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name BuyStaminaCnt");
			} else {
				LuaDLL.luaL_error(L, "attempt to index BuyStaminaCnt on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.BuyStaminaCnt);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_BuyEnergyCnt(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name BuyEnergyCnt");
			} else {
				LuaDLL.luaL_error(L, "attempt to index BuyEnergyCnt on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.BuyEnergyCnt);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChestID(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name ChestID");
			} else {
				LuaDLL.luaL_error(L, "attempt to index ChestID on a nil value");
			}
		}

		// ChestID is pushed as RoleVipLevelTable returns it. This binding adds no lookup or
		// conversion of its own.
		LuaScriptMgr.Push(L, obj.ChestID);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Credits(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Credits");
			} else {
				LuaDLL.luaL_error(L, "attempt to index Credits on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Credits);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_RefreshArena(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name RefreshArena");
			} else {
				LuaDLL.luaL_error(L, "attempt to index RefreshArena on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.RefreshArena);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_RefreshEliteCnt(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name RefreshEliteCnt");
			} else {
				LuaDLL.luaL_error(L, "attempt to index RefreshEliteCnt on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.RefreshEliteCnt);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_SkillRecovery(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name SkillRecovery");
			} else {
				LuaDLL.luaL_error(L, "attempt to index SkillRecovery on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SkillRecovery);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ExploreOpenBoxCnt(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name ExploreOpenBoxCnt");
			} else {
				LuaDLL.luaL_error(L, "attempt to index ExploreOpenBoxCnt on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ExploreOpenBoxCnt);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_MaxEnterTimesExplore(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name MaxEnterTimesExplore");
			} else {
				LuaDLL.luaL_error(L, "attempt to index MaxEnterTimesExplore on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MaxEnterTimesExplore);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_MaxEnterTimesBadgeGame(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name MaxEnterTimesBadgeGame");
			} else {
				LuaDLL.luaL_error(L, "attempt to index MaxEnterTimesBadgeGame on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MaxEnterTimesBadgeGame);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_MaxEnterTimesSeaBattle(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name MaxEnterTimesSeaBattle");
			} else {
				LuaDLL.luaL_error(L, "attempt to index MaxEnterTimesSeaBattle on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MaxEnterTimesSeaBattle);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_TreasureShipGameBuyDiceMaxTimes(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				// The member name in the error text is spelled out in full, so a failed read of
				// TreasureShipGameBuyDiceMaxTimes names that exact field in the Lua error.
				LuaDLL.luaL_error(L, "unknown member name TreasureShipGameBuyDiceMaxTimes");
			} else {
				LuaDLL.luaL_error(L, "attempt to index TreasureShipGameBuyDiceMaxTimes on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TreasureShipGameBuyDiceMaxTimes);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_TreasureShipGameCallCaptainMaxTimes(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name TreasureShipGameCallCaptainMaxTimes");
			} else {
				LuaDLL.luaL_error(L, "attempt to index TreasureShipGameCallCaptainMaxTimes on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TreasureShipGameCallCaptainMaxTimes);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_AdventureShopCnt(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name AdventureShopCnt");
			} else {
				LuaDLL.luaL_error(L, "attempt to index AdventureShopCnt on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AdventureShopCnt);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_GobalArenaShopCnt(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name GobalArenaShopCnt");
			} else {
				// The message keeps the spelling GobalArenaShopCnt, the same as the property and
				// its Register entry. A script has to use that exact spelling to reach this
				// getter.
				LuaDLL.luaL_error(L, "attempt to index GobalArenaShopCnt on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.GobalArenaShopCnt);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_AdventureSweepFreeNum(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name AdventureSweepFreeNum");
			} else {
				LuaDLL.luaL_error(L, "attempt to index AdventureSweepFreeNum on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AdventureSweepFreeNum);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_AdventureSweepFreeRewardNum(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name AdventureSweepFreeRewardNum");
			} else {
				LuaDLL.luaL_error(L, "attempt to index AdventureSweepFreeRewardNum on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AdventureSweepFreeRewardNum);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_AdventureSweepCreditsNum(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name AdventureSweepCreditsNum");
			} else {
				LuaDLL.luaL_error(L, "attempt to index AdventureSweepCreditsNum on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AdventureSweepCreditsNum);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_TreasureShopCnt(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name TreasureShopCnt");
			} else {
				LuaDLL.luaL_error(L, "attempt to index TreasureShopCnt on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TreasureShopCnt);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_NormalShopCnt(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name NormalShopCnt");
			} else {
				LuaDLL.luaL_error(L, "attempt to index NormalShopCnt on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.NormalShopCnt);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_HeroShopCnt(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name HeroShopCnt");
			} else {
				LuaDLL.luaL_error(L, "attempt to index HeroShopCnt on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.HeroShopCnt);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ArenaShopCnt(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name ArenaShopCnt");
			} else {
				LuaDLL.luaL_error(L, "attempt to index ArenaShopCnt on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ArenaShopCnt);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_AllianceShopCnt(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name AllianceShopCnt");
			} else {
				LuaDLL.luaL_error(L, "attempt to index AllianceShopCnt on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AllianceShopCnt);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_AllianceWarShopCnt(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name AllianceWarShopCnt");
			} else {
				LuaDLL.luaL_error(L, "attempt to index AllianceWarShopCnt on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AllianceWarShopCnt);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_SeaBattleMaxQuicklyFightTimes(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name SeaBattleMaxQuicklyFightTimes");
			} else {
				LuaDLL.luaL_error(L, "attempt to index SeaBattleMaxQuicklyFightTimes on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SeaBattleMaxQuicklyFightTimes);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EmphasiSprivilege(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name EmphasiSprivilege");
			} else {
				LuaDLL.luaL_error(L, "attempt to index EmphasiSprivilege on a nil value");
			}
		}

		// Lua field names are case-sensitive, so a script must write EmphasiSprivilege with this
		// exact casing to reach this getter.
		LuaScriptMgr.Push(L, obj.EmphasiSprivilege);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Description(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Description");
			} else {
				LuaDLL.luaL_error(L, "attempt to index Description on a nil value");
			}
		}

		// Description is registered as a field, not a function, so a script reads it as
		// row.Description with no call parentheses.
		LuaScriptMgr.Push(L, obj.Description);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_GlobalRankBuyTicketsTimes(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name GlobalRankBuyTicketsTimes");
			} else {
				LuaDLL.luaL_error(L, "attempt to index GlobalRankBuyTicketsTimes on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.GlobalRankBuyTicketsTimes);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_YuanzhengResetNum(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name YuanzhengResetNum");
			} else {
				LuaDLL.luaL_error(L, "attempt to index YuanzhengResetNum on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.YuanzhengResetNum);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_YuanzhengReviveNum(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name YuanzhengReviveNum");
			} else {
				LuaDLL.luaL_error(L, "attempt to index YuanzhengReviveNum on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.YuanzhengReviveNum);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_YuanzhengBuyReviveNum(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name YuanzhengBuyReviveNum");
			} else {
				LuaDLL.luaL_error(L, "attempt to index YuanzhengBuyReviveNum on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.YuanzhengBuyReviveNum);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_GobalYuanzhengShopCnt(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name GobalYuanzhengShopCnt");
			} else {
				LuaDLL.luaL_error(L, "attempt to index GobalYuanzhengShopCnt on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.GobalYuanzhengShopCnt);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_FreightFightTimes(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name FreightFightTimes");
			} else {
				LuaDLL.luaL_error(L, "attempt to index FreightFightTimes on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.FreightFightTimes);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_FreightSpeedUpTimes(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name FreightSpeedUpTimes");
			} else {
				LuaDLL.luaL_error(L, "attempt to index FreightSpeedUpTimes on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.FreightSpeedUpTimes);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_AllianceNormalSceneChallengeNum(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name AllianceNormalSceneChallengeNum");
			} else {
				LuaDLL.luaL_error(L, "attempt to index AllianceNormalSceneChallengeNum on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AllianceNormalSceneChallengeNum);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_AllianceNormalSceneChallengeBuyNum(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name AllianceNormalSceneChallengeBuyNum");
			} else {
				LuaDLL.luaL_error(L, "attempt to index AllianceNormalSceneChallengeBuyNum on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AllianceNormalSceneChallengeBuyNum);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_GlobalResBuyTimes(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RoleVipLevelTable obj = (RoleVipLevelTable)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name GlobalResBuyTimes");
			} else {
				LuaDLL.luaL_error(L, "attempt to index GlobalResBuyTimes on a nil value");
			}
		}

		// Last of the forty-two getters. A new property on RoleVipLevelTable stays invisible to
		// Lua until it has a getter of this shape and a LuaField entry in Register.
		LuaScriptMgr.Push(L, obj.GlobalResBuyTimes);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Dispose(System.IntPtr L) {
		// The only argument is the receiver, so the call is row:Dispose(). Colon syntax supplies
		// row as argument 1 and gives count 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The receiver comes from slot 1 on each call, so Dispose acts on whichever
		// RoleVipLevelTable the script passes, not on any stored instance.
		RoleVipLevelTable obj = (RoleVipLevelTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "RoleVipLevelTable");
		obj.Dispose();
		// Nothing is pushed, so the Lua call returns no values.
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Serialize(System.IntPtr L) {
		// Two arguments, the receiver and a stream, as in row:Serialize(stream). A dot call with
		// only the stream gives count 1 and fails this check.
		LuaScriptMgr.CheckArgsCount(L, 2);
		RoleVipLevelTable obj = (RoleVipLevelTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "RoleVipLevelTable");
		// The cast to System.IO.Stream accepts any Stream subclass that the script holds as a
		// wrapped C# object.
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		// Serialize takes the stream by ref, so it may replace arg0 with a different Stream before
		// returning.
		obj.Serialize(ref arg0);
		// Pushing arg0 after the call hands back whichever stream Serialize left there. A script
		// should use the returned stream, not the one it passed in.
		LuaScriptMgr.PushObject(L, arg0);
		// Returns 1 to match the single stream pushed above.
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Deserialize(System.IntPtr L) {
		// The same receiver-plus-stream shape as Serialize. Here the stream is passed by value, so
		// it is not handed back.
		LuaScriptMgr.CheckArgsCount(L, 2);
		RoleVipLevelTable obj = (RoleVipLevelTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "RoleVipLevelTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		obj.Deserialize(arg0);
		// Deserialize's effects stay on obj and nothing is pushed, so the script receives no
		// return value.
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Parser(System.IntPtr L) {
		// Parser is static, so its single argument is the stream itself with no receiver.
		// RoleVipLevelTable.Parser(stream) passes the check. RoleVipLevelTable:Parser(stream) adds
		// the library value as a first argument, gives count 2 and fails it.
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(System.IO.Stream));
		// Returns a Dictionary keyed by int whose values are typed as TableBase, the base type
		// named in Register.
		System.Collections.Generic.Dictionary<int, TableBase> o = RoleVipLevelTable.Parser(arg0);
		// The dictionary is pushed as one value, so the call gives the script a single result.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Converter(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetVarObject takes slot 1 without asking for a particular type, so any Lua value is
		// handed to RoleVipLevelTable.Converter. What it accepts is up to Converter.
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		System.Collections.Generic.Dictionary<int, TableBase> o = RoleVipLevelTable.Converter(arg0);
		// Like Parser, the resulting dictionary goes back to Lua as a single pushed value.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// A static field, initialized before GetClassType can first read it. Nothing in this class
	/// assigns it again, so every Lua state this wrapper is registered with sees the same Type.
	/// </summary>
	static System.Type classType = typeof(RoleVipLevelTable);
}
