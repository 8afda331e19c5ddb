/// <summary>
/// Exposes VipChargeData to Lua scripts through static callbacks that follow the Lua C-function
/// convention: each reads its arguments from the stack of L, pushes its results and returns how
/// many values it pushed. Register builds a method table and a field table from these callbacks and
/// hands both to LuaScriptMgr.RegisterLib under the Lua name "VipChargeData". Instance members take
/// the VipChargeData object at stack index 1 and forward to it, while the Type* fields push fixed
/// integers and need no object. The static delegate fields are filled on the first Register call
/// and reused on later calls, so each callback gets one delegate instance that stays referenced by
/// the class.
/// </summary>
public class VipChargeDataWrap
{
	/// <summary>
	/// Holds the delegate built on first registration; the same `??` pattern is used for every
	/// callback field below.
	/// </summary>
	private static LuaInterface.LuaCSFunction getSortedDoubleChargeTablesFunction;
	private static LuaInterface.LuaCSFunction getSortedMonthCardTablesFunction;
	private static LuaInterface.LuaCSFunction getSortedWeekCardTablesFunction;
	private static LuaInterface.LuaCSFunction getChargeIdFunction;
	private static LuaInterface.LuaCSFunction createFunction;
	private static LuaInterface.LuaCSFunction getClassTypeFunction;
	private static LuaInterface.LuaCSFunction typeChargeGetter;
	private static LuaInterface.LuaCSFunction typeMonthCardGetter;
	private static LuaInterface.LuaCSFunction typeGiftGetter;
	private static LuaInterface.LuaCSFunction typeDoubleChargeGetter;
	private static LuaInterface.LuaCSFunction typeGrowFundGetter;
	private static LuaInterface.LuaCSFunction typeLiangTongPackageGetter;
	private static LuaInterface.LuaCSFunction typeWeekCardGetter;
	private static LuaInterface.LuaCSFunction monthCardTablesGetter;
	private static LuaInterface.LuaCSFunction weekCardTablesGetter;
	private static LuaInterface.LuaCSFunction lianTongPackageDataGetter;
	private static LuaInterface.LuaCSFunction giftTablesGetter;

	public static void Register(System.IntPtr L)
	{
		// The string in each entry is the name Lua code calls; for example, Lua's
		// VipChargeData.New reaches _CreateVipChargeData.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("GetSortedDoubleChargeTables", getSortedDoubleChargeTablesFunction ?? (getSortedDoubleChargeTablesFunction = new LuaInterface.LuaCSFunction(GetSortedDoubleChargeTables))),
			new LuaMethod("GetSortedMonthCardTables", getSortedMonthCardTablesFunction ?? (getSortedMonthCardTablesFunction = new LuaInterface.LuaCSFunction(GetSortedMonthCardTables))),
			new LuaMethod("GetSortedWeekCardTables", getSortedWeekCardTablesFunction ?? (getSortedWeekCardTablesFunction = new LuaInterface.LuaCSFunction(GetSortedWeekCardTables))),
			new LuaMethod("GetChargeId", getChargeIdFunction ?? (getChargeIdFunction = new LuaInterface.LuaCSFunction(GetChargeId))),
			new LuaMethod("New", createFunction ?? (createFunction = new LuaInterface.LuaCSFunction(_CreateVipChargeData))),
			new LuaMethod("GetClassType", getClassTypeFunction ?? (getClassTypeFunction = new LuaInterface.LuaCSFunction(GetClassType))),
		};

		// Each entry pairs a Lua-visible field name with only a getter callback, so reading the
		// field from Lua runs that callback.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("TypeCharge", typeChargeGetter ?? (typeChargeGetter = new LuaInterface.LuaCSFunction(get_TypeCharge)), null),
			new LuaField("TypeMonthCard", typeMonthCardGetter ?? (typeMonthCardGetter = new LuaInterface.LuaCSFunction(get_TypeMonthCard)), null),
			new LuaField("TypeGift", typeGiftGetter ?? (typeGiftGetter = new LuaInterface.LuaCSFunction(get_TypeGift)), null),
			new LuaField("TypeDoubleCharge", typeDoubleChargeGetter ?? (typeDoubleChargeGetter = new LuaInterface.LuaCSFunction(get_TypeDoubleCharge)), null),
			new LuaField("TypeGrowFund", typeGrowFundGetter ?? (typeGrowFundGetter = new LuaInterface.LuaCSFunction(get_TypeGrowFund)), null),
			new LuaField("TypeLiangTongPackage", typeLiangTongPackageGetter ?? (typeLiangTongPackageGetter = new LuaInterface.LuaCSFunction(get_TypeLiangTongPackage)), null),
			new LuaField("TypeWeekCard", typeWeekCardGetter ?? (typeWeekCardGetter = new LuaInterface.LuaCSFunction(get_TypeWeekCard)), null),
			new LuaField("MonthCardTables", monthCardTablesGetter ?? (monthCardTablesGetter = new LuaInterface.LuaCSFunction(get_MonthCardTables)), null),
			new LuaField("WeekCardTables", weekCardTablesGetter ?? (weekCardTablesGetter = new LuaInterface.LuaCSFunction(get_WeekCardTables)), null),
			new LuaField("LianTongPackageData", lianTongPackageDataGetter ?? (lianTongPackageDataGetter = new LuaInterface.LuaCSFunction(get_LianTongPackageData)), null),
			new LuaField("GiftTables", giftTablesGetter ?? (giftTablesGetter = new LuaInterface.LuaCSFunction(get_GiftTables)), null),
		};

		// Registration must happen before any Lua script uses VipChargeData, because the names in
		// both tables exist on the Lua side only after this call.
		LuaScriptMgr.RegisterLib(L, "VipChargeData", typeof(VipChargeData), methods, fields, typeof(object));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateVipChargeData(System.IntPtr L)
	{
		// The stack height equals the number of arguments Lua passed, so a plain
		// VipChargeData.New() gives 0.
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		// Only the zero-argument form is accepted; a call with one or more arguments falls through
		// to the error below.
		if (count == 0)
		{
			VipChargeData o = new VipChargeData();
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		// luaL_error raises a Lua error and does not return, so the following return 0 is never
		// reached in practice.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: VipChargeData.New");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		// Pushes the cached System.Type from classType instead of calling typeof on each call.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// The seven Type* getters ignore the stack and each push one fixed integer. For example,
	/// TypeCharge pushes 0, TypeGrowFund pushes 6 and TypeWeekCard pushes 10, so the values are not
	/// consecutive by field order.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_TypeCharge(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 0);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_TypeMonthCard(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 1);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_TypeGift(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 2);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_TypeDoubleCharge(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 3);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_TypeGrowFund(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 6);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_TypeLiangTongPackage(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 5);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_TypeWeekCard(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 10);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_MonthCardTables(System.IntPtr L)
	{
		// For field access, Lua passes the indexed object at stack index 1, and the cast works
		// whether GetLuaObject returns a VipChargeData or null.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipChargeData obj = (VipChargeData)o;

		// luaL_error raises a Lua error and does not return, so the dereference below is reached
		// only when obj is non-null.
		if (obj == null)
		{
			// The error text depends on the Lua type at index 1. A table there means a Lua table
			// was indexed for this name, which is reported as an unknown member; any other value,
			// such as nil, is reported as indexing a nil value.
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name MonthCardTables");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index MonthCardTables on a nil value");
			}
		}

		// The property value is pushed as an object, so Lua receives a reference to the collection
		// rather than a Lua-side copy.
		LuaScriptMgr.PushObject(L, obj.MonthCardTables);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_WeekCardTables(System.IntPtr L)
	{
		// Same null handling as get_MonthCardTables, with the member name changed in both
		// messages.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipChargeData obj = (VipChargeData)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name WeekCardTables");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index WeekCardTables on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.WeekCardTables);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_LianTongPackageData(System.IntPtr L)
	{
		// Same null handling as get_MonthCardTables; the exposed Lua name is LianTongPackageData.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipChargeData obj = (VipChargeData)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name LianTongPackageData");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index LianTongPackageData on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.LianTongPackageData);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_GiftTables(System.IntPtr L)
	{
		// Same null handling as get_MonthCardTables; on success the GiftTables property is pushed.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipChargeData obj = (VipChargeData)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name GiftTables");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index GiftTables on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.GiftTables);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetSortedDoubleChargeTables(System.IntPtr L)
	{
		// Exactly one argument is required: the object itself, passed by a colon call such as
		// data:GetSortedDoubleChargeTables().
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf reads the object at index 1 and uses the "VipChargeData" name when it
		// reports a bad self argument.
		VipChargeData obj = (VipChargeData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipChargeData");
		// The returned list is pushed as one object, and the callback returns 1 for that single
		// result.
		System.Collections.Generic.List<VipChargeTable> o = obj.GetSortedDoubleChargeTables();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetSortedMonthCardTables(System.IntPtr L)
	{
		// Same self-only argument check and forwarding as GetSortedDoubleChargeTables, calling
		// GetSortedMonthCardTables.
		LuaScriptMgr.CheckArgsCount(L, 1);
		VipChargeData obj = (VipChargeData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipChargeData");
		System.Collections.Generic.List<VipChargeTable> o = obj.GetSortedMonthCardTables();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetSortedWeekCardTables(System.IntPtr L)
	{
		// Same pattern again, calling GetSortedWeekCardTables.
		LuaScriptMgr.CheckArgsCount(L, 1);
		VipChargeData obj = (VipChargeData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipChargeData");
		System.Collections.Generic.List<VipChargeTable> o = obj.GetSortedWeekCardTables();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetChargeId(System.IntPtr L)
	{
		// Two arguments are required: self at index 1 and the lookup key at index 2, as in
		// data:GetChargeId(n).
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipChargeData obj = (VipChargeData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipChargeData");
		// Lua numbers arrive as doubles, and the cast to int truncates toward zero; for example,
		// 3.7 becomes 3 and -3.7 becomes -3.
		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetChargeId(id);
		// The int result is pushed as a single Lua number.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// This static initializer runs before GetClassType first reads the field, so GetClassType
	/// never pushes an uninitialized value.
	/// </summary>
	static System.Type classType = typeof(VipChargeData);
}
