/*
 * Exposes EquipDataNew to Lua scripts. Register hands two name tables to LuaScriptMgr.RegisterLib,
 * and each entry points at a static callback. That callback reads its arguments off the Lua stack
 * at L, forwards them to the matching EquipDataNew member and pushes any result back. Instance
 * callbacks take the receiver from stack slot 1, so scripts must call them with colon syntax or
 * pass the object first. Every callback returns how many values it left on the stack for Lua, and
 * Register must run on a Lua state before any script can reach EquipDataNew.
 */
using System;
using LuaInterface;

public class EquipDataNewWrap {
	/// <summary>
	/// Maps each Lua-visible method name to its callback. get_Item and set_Item reach the C#
	/// indexer as ordinary methods, and the Lua name "New" builds instances through
	/// _CreateEquipDataNew. A name missing from this table cannot be called from Lua at all.
	/// </summary>
	static LuaMethod[] methods = new LuaMethod[] {
		new LuaMethod("HaveEquip", HaveEquip),
		new LuaMethod("AddEquipItem", AddEquipItem),
		new LuaMethod("ClearClassifyEquip", ClearClassifyEquip),
		new LuaMethod("ClassifyEquipByQuality", ClassifyEquipByQuality),
		new LuaMethod("AddQualityClassifiedEquip", AddQualityClassifiedEquip),
		new LuaMethod("ClassifyEquipByGroup", ClassifyEquipByGroup),
		new LuaMethod("GetMaxFightPowerGroupEquip", GetMaxFightPowerGroupEquip),
		new LuaMethod("GetCanUseEquipCount", GetCanUseEquipCount),
		new LuaMethod("GetCanUseEquips", GetCanUseEquips),
		new LuaMethod("RemoveEquipItem", RemoveEquipItem),
		new LuaMethod("GetEquipItemByEquipID", GetEquipItemByEquipID),
		new LuaMethod("GetClassifiedEquipItem", GetClassifiedEquipItem),
		new LuaMethod("get_Item", get_Item),
		new LuaMethod("set_Item", set_Item),
		new LuaMethod("Dispose", Dispose),
		new LuaMethod("GetAttr", GetAttr),
		new LuaMethod("EnchantAll", EnchantAll),
		new LuaMethod("GetFellowEquipCanLevelUp", GetFellowEquipCanLevelUp),
		new LuaMethod("CanEquipLevelUp", CanEquipLevelUp),
		new LuaMethod("CheckEquipMaterial", CheckEquipMaterial),
		new LuaMethod("CheckQuality", CheckQuality),
		new LuaMethod("CheckLevel", CheckLevel),
		new LuaMethod("CheckLevelUpCondition", CheckLevelUpCondition),
		new LuaMethod("CheckStepUpCondition", CheckStepUpCondition),
		new LuaMethod("ReqestLevelUp", ReqestLevelUp),
		new LuaMethod("SyncEquipItemList", SyncEquipItemList),
		new LuaMethod("RequestEquipItemList", RequestEquipItemList),
		new LuaMethod("RequestEquipItemLevelUp", RequestEquipItemLevelUp),
		new LuaMethod("RequestEquipUpgrade", RequestEquipUpgrade),
		new LuaMethod("RequestEquipItemEnchant", RequestEquipItemEnchant),
		new LuaMethod("RequestEquipItemLock", RequestEquipItemLock),
		new LuaMethod("RequestEquipItemMelt", RequestEquipItemMelt),
		new LuaMethod("RequestEquipCombine", RequestEquipCombine),
		new LuaMethod("GetMeltMeterials", GetMeltMeterials),
		new LuaMethod("SortAllEquipItem", SortAllEquipItem),
		new LuaMethod("SortEquipItemChooseToMelt", SortEquipItemChooseToMelt),
		new LuaMethod("SortEquipItemListToMelt", SortEquipItemListToMelt),
		new LuaMethod("SortEquipItem", SortEquipItem),
		new LuaMethod("GetNoWearEquips", GetNoWearEquips),
		new LuaMethod("SortEquipItemForInventory", SortEquipItemForInventory),
		new LuaMethod("GetEquipmentById", GetEquipmentById),
		new LuaMethod("New", _CreateEquipDataNew),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Maps property names to getter and setter callbacks; a null setter leaves that name read-only
	/// from Lua. LevelMax, EQUIP_MAX_COUNT, EquipMasterNeedLevel and EquipMasterAtt are read from
	/// the type itself, so their getters never look at a receiver.
	/// </summary>
	static LuaField[] fields = new LuaField[] {
		new LuaField("LevelMax", get_LevelMax, null),
		new LuaField("EQUIP_MAX_COUNT", get_EQUIP_MAX_COUNT, null),
		new LuaField("mRequesting", get_mRequesting, set_mRequesting),
		new LuaField("QualityUpFailMSG", get_QualityUpFailMSG, set_QualityUpFailMSG),
		new LuaField("IsRequesting", get_IsRequesting, set_IsRequesting),
		new LuaField("CurEquipItem", get_CurEquipItem, null),
		new LuaField("EquipCombineNum", get_EquipCombineNum, set_EquipCombineNum),
		new LuaField("IsGotEquipItemList", get_IsGotEquipItemList, set_IsGotEquipItemList),
		new LuaField("RefineNeedLevel", get_RefineNeedLevel, null),
		new LuaField("CanRefineCount", get_CanRefineCount, null),
		new LuaField("EquipMasterNeedLevel", get_EquipMasterNeedLevel, null),
		new LuaField("AllEquipItem", get_AllEquipItem, null),
		new LuaField("TotalEquipNum", get_TotalEquipNum, null),
		new LuaField("FightFormula", get_FightFormula, null),
		new LuaField("FightFormulaKeys", get_FightFormulaKeys, null),
		new LuaField("CanQualityUp", get_CanQualityUp, null),
		new LuaField("EquipMasterAtt", get_EquipMasterAtt, null),
	};

	public static void Register(IntPtr L) {
		// Binds both tables under the Lua name "EquipDataNew", with object given as the base type.
		LuaScriptMgr.RegisterLib(L, "EquipDataNew", typeof(EquipDataNew), methods, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEquipDataNew(IntPtr L) {
		// Picks a constructor by argument count alone. Zero arguments give a default instance, and
		// one argument is read as a PlayerActor and passed in. Any other count raises a Lua error.
		// For example, EquipDataNew.New(actor) reaches the second branch with count 1.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0) {
			EquipDataNew obj = new EquipDataNew();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1) {
			PlayerActor arg0 = (PlayerActor)LuaScriptMgr.GetNetObject(L, 1, typeof(PlayerActor));
			EquipDataNew obj = new EquipDataNew(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		// luaL_error raises a Lua error and does not return normally, so the return below only
		// completes the method's int signature.
		LuaDLL.luaL_error(L, "invalid arguments to method: EquipDataNew.New");
		return 0;
	}

	static Type classType = typeof(EquipDataNew);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		// Pushes the cached System.Type of EquipDataNew. Stack arguments are ignored.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LevelMax(IntPtr L) {
		// This is a static member, so nothing is read from slot 1 and no receiver check is needed.
		LuaScriptMgr.Push(L, EquipDataNew.LevelMax);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EQUIP_MAX_COUNT(IntPtr L) {
		// This is also static, like LevelMax, and takes no receiver.
		LuaScriptMgr.Push(L, EquipDataNew.EQUIP_MAX_COUNT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mRequesting(IntPtr L) {
		// This getter pattern is shared by every instance property below, and slot 1 holds the
		// receiver. When GetLuaObject yields null there, the error text separates a plain Lua
		// table (an unknown member name) from nil or other values (indexing nil). Because
		// luaL_error does not return, the push is reached only with a non-null obj.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipDataNew obj = (EquipDataNew)o;
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name mRequesting");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index mRequesting on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mRequesting);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_QualityUpFailMSG(IntPtr L) {
		// This uses the same receiver check as get_mRequesting, and the value goes back through
		// Push.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipDataNew obj = (EquipDataNew)o;
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name QualityUpFailMSG");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index QualityUpFailMSG on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.QualityUpFailMSG);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsRequesting(IntPtr L) {
		// This uses the same receiver check as the other instance getters. It pairs with
		// set_IsRequesting, so scripts can both read and change the flag.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipDataNew obj = (EquipDataNew)o;
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name IsRequesting");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index IsRequesting on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsRequesting);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurEquipItem(IntPtr L) {
		// This uses the same receiver check, but the value is pushed with PushArray instead of
		// Push or PushObject.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipDataNew obj = (EquipDataNew)o;
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name CurEquipItem");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index CurEquipItem on a nil value");
			}
		}

		// PushArray hands CurEquipItem to Lua as an array value rather than a single object.
		LuaScriptMgr.PushArray(L, obj.CurEquipItem);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EquipCombineNum(IntPtr L) {
		// This uses the same receiver check, and the value is writable through
		// set_EquipCombineNum.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipDataNew obj = (EquipDataNew)o;
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name EquipCombineNum");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index EquipCombineNum on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.EquipCombineNum);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsGotEquipItemList(IntPtr L) {
		// This uses the same receiver check, and it pairs with set_IsGotEquipItemList.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipDataNew obj = (EquipDataNew)o;
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name IsGotEquipItemList");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index IsGotEquipItemList on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsGotEquipItemList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RefineNeedLevel(IntPtr L) {
		// This uses the same receiver check. The value goes out through PushObject, unlike the
		// Push used for mRequesting or TotalEquipNum.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipDataNew obj = (EquipDataNew)o;
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name RefineNeedLevel");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index RefineNeedLevel on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.RefineNeedLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CanRefineCount(IntPtr L) {
		// This uses the same receiver check, with PushObject as for RefineNeedLevel, and it is
		// read-only from Lua.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipDataNew obj = (EquipDataNew)o;
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name CanRefineCount");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index CanRefineCount on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.CanRefineCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EquipMasterNeedLevel(IntPtr L) {
		// This is a static member pushed with PushObject, and no receiver is read.
		LuaScriptMgr.PushObject(L, EquipDataNew.EquipMasterNeedLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllEquipItem(IntPtr L) {
		// This uses the same receiver check. AllEquipItem goes out through PushObject and has no
		// setter entry.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipDataNew obj = (EquipDataNew)o;
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name AllEquipItem");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index AllEquipItem on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.AllEquipItem);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TotalEquipNum(IntPtr L) {
		// This uses the same receiver check. It is read-only, since the fields table gives it no
		// setter.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipDataNew obj = (EquipDataNew)o;
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name TotalEquipNum");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index TotalEquipNum on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TotalEquipNum);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FightFormula(IntPtr L) {
		// This uses the same receiver check, and the value is pushed as an object reference.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipDataNew obj = (EquipDataNew)o;
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name FightFormula");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index FightFormula on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.FightFormula);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FightFormulaKeys(IntPtr L) {
		// This uses the same receiver check, with PushObject as for FightFormula.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipDataNew obj = (EquipDataNew)o;
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name FightFormulaKeys");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index FightFormulaKeys on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.FightFormulaKeys);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CanQualityUp(IntPtr L) {
		// This uses the same receiver check. It is read-only from Lua, so scripts cannot set
		// CanQualityUp directly.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipDataNew obj = (EquipDataNew)o;
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name CanQualityUp");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index CanQualityUp on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CanQualityUp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EquipMasterAtt(IntPtr L) {
		// This is a static member, so no receiver is read, as for EquipMasterNeedLevel.
		LuaScriptMgr.PushObject(L, EquipDataNew.EquipMasterAtt);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mRequesting(IntPtr L) {
		// This setter pattern is shared by every setter below and runs on a Lua assignment, which
		// passes receiver, key and value. The new value is therefore read from slot 3, and the key
		// in slot 2 is not used. The null-receiver errors match the getters, and no results are
		// returned.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipDataNew obj = (EquipDataNew)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name mRequesting");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index mRequesting on a nil value");
			}
		}

		// GetBoolean converts the Lua value in slot 3 before it is stored.
		obj.mRequesting = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_QualityUpFailMSG(IntPtr L) {
		// This uses the same receiver check and slot-3 value as set_mRequesting.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipDataNew obj = (EquipDataNew)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name QualityUpFailMSG");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index QualityUpFailMSG on a nil value");
			}
		}

		// The new text comes from slot 3 through GetString.
		obj.QualityUpFailMSG = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsRequesting(IntPtr L) {
		// This uses the same receiver check and slot-3 value as the other setters.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipDataNew obj = (EquipDataNew)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name IsRequesting");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index IsRequesting on a nil value");
			}
		}

		obj.IsRequesting = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EquipCombineNum(IntPtr L) {
		// This uses the same receiver check as the other setters.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipDataNew obj = (EquipDataNew)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name EquipCombineNum");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index EquipCombineNum on a nil value");
			}
		}

		// GetNumber yields a double, so the cast truncates toward zero. Assigning 2.9 stores 2,
		// and -1.5 stores -1.
		obj.EquipCombineNum = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsGotEquipItemList(IntPtr L) {
		// This uses the same receiver check and slot-3 boolean as set_mRequesting.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EquipDataNew obj = (EquipDataNew)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name IsGotEquipItemList");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index IsGotEquipItemList on a nil value");
			}
		}

		obj.IsGotEquipItemList = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HaveEquip(IntPtr L) {
		// CheckArgsCount counts the receiver in slot 1, so 2 means one script argument. The count
		// is checked before the receiver is fetched.
		LuaScriptMgr.CheckArgsCount(L, 2);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		// The Lua number is truncated to int before the lookup, so 5.8 is looked up as 5.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.HaveEquip(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddEquipItem(IntPtr L) {
		// Three slots means receiver plus two arguments. The first is truncated to long and the
		// second to int, so 12.0 and 3.9 arrive as 12 and 3.
		LuaScriptMgr.CheckArgsCount(L, 3);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		long arg0 = (long)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.AddEquipItem(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearClassifyEquip(IntPtr L) {
		// Only the receiver is expected, and nothing is returned to Lua.
		LuaScriptMgr.CheckArgsCount(L, 1);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		obj.ClearClassifyEquip();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClassifyEquipByQuality(IntPtr L) {
		// Only the receiver is expected, and the call gives no result back.
		LuaScriptMgr.CheckArgsCount(L, 1);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		obj.ClassifyEquipByQuality();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddQualityClassifiedEquip(IntPtr L) {
		// The equip item is fetched as a .NET object from slot 2, and the flag comes from slot 3
		// through GetBoolean.
		LuaScriptMgr.CheckArgsCount(L, 3);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		EquipItemNew arg0 = (EquipItemNew)LuaScriptMgr.GetNetObject(L, 2, typeof(EquipItemNew));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.AddQualityClassifiedEquip(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClassifyEquipByGroup(IntPtr L) {
		// Only the receiver is expected, and nothing is pushed back.
		LuaScriptMgr.CheckArgsCount(L, 1);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		obj.ClassifyEquipByGroup();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMaxFightPowerGroupEquip(IntPtr L) {
		// The PlayerActor comes from slot 2 and an int from slot 3. The returned List goes to Lua
		// as one object reference.
		LuaScriptMgr.CheckArgsCount(L, 3);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		PlayerActor arg0 = (PlayerActor)LuaScriptMgr.GetNetObject(L, 2, typeof(PlayerActor));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		System.Collections.Generic.List<EquipItemNew> o = obj.GetMaxFightPowerGroupEquip(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCanUseEquipCount(IntPtr L) {
		// The long and int arguments are truncated from Lua numbers, and the int count is pushed
		// back as one result.
		LuaScriptMgr.CheckArgsCount(L, 3);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		long arg0 = (long)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int o = obj.GetCanUseEquipCount(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCanUseEquips(IntPtr L) {
		// This takes the same arguments as GetCanUseEquipCount but returns the matching List
		// itself through PushObject.
		LuaScriptMgr.CheckArgsCount(L, 3);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		long arg0 = (long)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		System.Collections.Generic.List<EquipItemNew> o = obj.GetCanUseEquips(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveEquipItem(IntPtr L) {
		// The id is truncated to long, and the method leaves no results on the stack.
		LuaScriptMgr.CheckArgsCount(L, 2);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		long arg0 = (long)LuaScriptMgr.GetNumber(L, 2);
		obj.RemoveEquipItem(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipItemByEquipID(IntPtr L) {
		// The id is truncated to long, and the found item, whatever GetEquipItemByEquipID returns,
		// is pushed with PushObject.
		LuaScriptMgr.CheckArgsCount(L, 2);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		long arg0 = (long)LuaScriptMgr.GetNumber(L, 2);
		EquipItemNew o = obj.GetEquipItemByEquipID(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassifiedEquipItem(IntPtr L) {
		// The int key is truncated from a Lua number, and the resulting List is pushed as one
		// object.
		LuaScriptMgr.CheckArgsCount(L, 2);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Collections.Generic.List<EquipItemNew> o = obj.GetClassifiedEquipItem(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Item(IntPtr L) {
		// This reads the indexer obj[arg0]. The index is truncated to int, so 1.5 reads slot 1.
		LuaScriptMgr.CheckArgsCount(L, 2);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		FellowEquip o = obj[arg0];
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Item(IntPtr L) {
		// This writes the indexer. The index comes from slot 2 and the FellowEquip value from slot
		// 3, and no result is returned.
		LuaScriptMgr.CheckArgsCount(L, 3);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		FellowEquip arg1 = (FellowEquip)LuaScriptMgr.GetNetObject(L, 3, typeof(FellowEquip));
		obj[arg0] = arg1;
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L) {
		// Only the receiver is expected, and Dispose runs on that same instance.
		LuaScriptMgr.CheckArgsCount(L, 1);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAttr(IntPtr L) {
		// The count of 4 means Lua passes two placeholder values for the out strings. Those slots
		// are never read, and the two strings GetAttr fills come back as two Lua results in order.
		LuaScriptMgr.CheckArgsCount(L, 4);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string arg1 = null;
		string arg2 = null;
		obj.GetAttr(arg0, out arg1, out arg2);
		LuaScriptMgr.Push(L, arg1);
		LuaScriptMgr.Push(L, arg2);
		return 2;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnchantAll(IntPtr L) {
		// GetArrayNumber converts both Lua arguments into int arrays before EnchantAll sees them.
		LuaScriptMgr.CheckArgsCount(L, 3);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		int[] arg0 = LuaScriptMgr.GetArrayNumber<int>(L, 2);
		int[] arg1 = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		obj.EnchantAll(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFellowEquipCanLevelUp(IntPtr L) {
		// This takes no script arguments, and the bool result is pushed as one value.
		LuaScriptMgr.CheckArgsCount(L, 1);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		bool o = obj.GetFellowEquipCanLevelUp();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanEquipLevelUp(IntPtr L) {
		// The bool array result is pushed with PushArray, as CurEquipItem is.
		LuaScriptMgr.CheckArgsCount(L, 1);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		bool[] o = obj.CanEquipLevelUp();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckEquipMaterial(IntPtr L) {
		// This single int check follows the same pattern as CheckQuality, CheckLevel and the
		// condition checks below, each truncating its argument and pushing a bool.
		LuaScriptMgr.CheckArgsCount(L, 2);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.CheckEquipMaterial(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckQuality(IntPtr L) {
		// The int argument is truncated from a Lua number, and the bool result is pushed back.
		LuaScriptMgr.CheckArgsCount(L, 2);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.CheckQuality(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckLevel(IntPtr L) {
		// The int argument is truncated, and one bool result is returned.
		LuaScriptMgr.CheckArgsCount(L, 2);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.CheckLevel(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckLevelUpCondition(IntPtr L) {
		// This takes one int argument and returns one bool result.
		LuaScriptMgr.CheckArgsCount(L, 2);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.CheckLevelUpCondition(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckStepUpCondition(IntPtr L) {
		// This takes one int argument and returns one bool result, the same as
		// CheckLevelUpCondition.
		LuaScriptMgr.CheckArgsCount(L, 2);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.CheckStepUpCondition(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReqestLevelUp(IntPtr L) {
		// The int comes from slot 2 and the flag from slot 3. No result goes back to Lua.
		LuaScriptMgr.CheckArgsCount(L, 3);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.ReqestLevelUp(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SyncEquipItemList(IntPtr L) {
		// The JSONObject is taken from slot 2 as a .NET object and passed straight to
		// SyncEquipItemList.
		LuaScriptMgr.CheckArgsCount(L, 2);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
		obj.SyncEquipItemList(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestEquipItemList(IntPtr L) {
		// This needs no script arguments. The int returned by RequestEquipItemList is pushed
		// unchanged for the script to inspect.
		LuaScriptMgr.CheckArgsCount(L, 1);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		int o = obj.RequestEquipItemList();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestEquipItemLevelUp(IntPtr L) {
		// The item comes from slot 2 and the int from slot 3, and the method's int result is
		// pushed back.
		LuaScriptMgr.CheckArgsCount(L, 3);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		EquipItemNew arg0 = (EquipItemNew)LuaScriptMgr.GetNetObject(L, 2, typeof(EquipItemNew));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int o = obj.RequestEquipItemLevelUp(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestEquipUpgrade(IntPtr L) {
		// This takes one item argument, and the int result is returned to Lua.
		LuaScriptMgr.CheckArgsCount(L, 2);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		EquipItemNew arg0 = (EquipItemNew)LuaScriptMgr.GetNetObject(L, 2, typeof(EquipItemNew));
		int o = obj.RequestEquipUpgrade(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestEquipItemEnchant(IntPtr L) {
		// This takes the same item-plus-int shape as RequestEquipItemLevelUp, with an int result.
		LuaScriptMgr.CheckArgsCount(L, 3);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		EquipItemNew arg0 = (EquipItemNew)LuaScriptMgr.GetNetObject(L, 2, typeof(EquipItemNew));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int o = obj.RequestEquipItemEnchant(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestEquipItemLock(IntPtr L) {
		// The id is truncated to long and the second value to int, and the int result is pushed.
		LuaScriptMgr.CheckArgsCount(L, 3);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		long arg0 = (long)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int o = obj.RequestEquipItemLock(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestEquipItemMelt(IntPtr L) {
		// Both lists are read through GetNetObject as List instances. EnchantAll, by contrast,
		// converts its arrays from Lua numbers.
		LuaScriptMgr.CheckArgsCount(L, 3);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		System.Collections.Generic.List<EquipItemNew> arg0 = (System.Collections.Generic.List<EquipItemNew>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<EquipItemNew>));
		System.Collections.Generic.List<VirtualItem> arg1 = (System.Collections.Generic.List<VirtualItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<VirtualItem>));
		int o = obj.RequestEquipItemMelt(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestEquipCombine(IntPtr L) {
		// Both ints are truncated from Lua numbers, and one int result is returned.
		LuaScriptMgr.CheckArgsCount(L, 3);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int o = obj.RequestEquipCombine(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMeltMeterials(IntPtr L) {
		// This resolves the overload by testing argument types in order. A List<EquipItemNew> in
		// slot 2 matches first, and a single EquipItemNew matches second. For example,
		// obj:GetMeltMeterials(item) fails the List test and takes the second branch. Any other
		// count or type raises a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(EquipDataNew), typeof(System.Collections.Generic.List<EquipItemNew>))) {
			EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
			// CheckTypes has already confirmed the type, so GetLuaObject plus a cast is enough
			// here.
			System.Collections.Generic.List<EquipItemNew> arg0 = (System.Collections.Generic.List<EquipItemNew>)LuaScriptMgr.GetLuaObject(L, 2);
			System.Collections.Generic.List<VirtualItem> o = obj.GetMeltMeterials(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(EquipDataNew), typeof(EquipItemNew))) {
			EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
			// The single-item overload returns the same List<VirtualItem> shape as the List
			// overload.
			EquipItemNew arg0 = (EquipItemNew)LuaScriptMgr.GetLuaObject(L, 2);
			System.Collections.Generic.List<VirtualItem> o = obj.GetMeltMeterials(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		// This is reached only when neither type test matched; luaL_error does not return.
		LuaDLL.luaL_error(L, "invalid arguments to method: EquipDataNew.GetMeltMeterials");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SortAllEquipItem(IntPtr L) {
		// Only the receiver is expected, and the sort gives nothing back to Lua.
		LuaScriptMgr.CheckArgsCount(L, 1);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		obj.SortAllEquipItem();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SortEquipItemChooseToMelt(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		// GetArrayObject converts the Lua argument into an EquipItemNew array. The sorted array
		// returned is pushed with PushArray.
		EquipItemNew[] arg0 = LuaScriptMgr.GetArrayObject<EquipItemNew>(L, 2);
		EquipItemNew[] o = obj.SortEquipItemChooseToMelt(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SortEquipItemListToMelt(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		// The List arrives as a .NET object, and the List returned by SortEquipItemListToMelt is
		// pushed as one reference.
		System.Collections.Generic.List<EquipItemNew> arg0 = (System.Collections.Generic.List<EquipItemNew>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<EquipItemNew>));
		System.Collections.Generic.List<EquipItemNew> o = obj.SortEquipItemListToMelt(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SortEquipItem(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		// This follows the same List-in, List-out shape as SortEquipItemListToMelt.
		System.Collections.Generic.List<EquipItemNew> arg0 = (System.Collections.Generic.List<EquipItemNew>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<EquipItemNew>));
		System.Collections.Generic.List<EquipItemNew> o = obj.SortEquipItem(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNoWearEquips(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		// This takes no script arguments and pushes the returned List as one object.
		System.Collections.Generic.List<EquipItemNew> o = obj.GetNoWearEquips();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SortEquipItemForInventory(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		// The result is a List of InventoryItem rather than EquipItemNew, pushed with PushObject.
		System.Collections.Generic.List<InventoryItem> o = obj.SortEquipItemForInventory();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipmentById(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		EquipDataNew obj = (EquipDataNew)LuaScriptMgr.GetNetObjectSelf(L, 1, "EquipDataNew");
		// The id is truncated to int, unlike the long ids used by GetEquipItemByEquipID. A List of
		// matches is pushed back.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Collections.Generic.List<EquipItemNew> o = obj.GetEquipmentById(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
