/*
 * Exposes the C# EItemType enum to Lua scripts as a library table. Each entry in a static
 * name/function table pairs a Lua-side key with a small static callback. The callback pushes the
 * matching enum value onto the Lua stack and reports one result. IntToEnum, in the same table,
 * converts a Lua number back into an EItemType. Register must run with a live Lua state before any
 * script reads EItemType. The class holds no state beyond that table, which the code here only
 * reads.
 */
using System;
using LuaInterface;

public class EItemTypeWrap
{
	/// <summary>
	/// The string in each entry is the key Lua code uses, and the second element is the callback
	/// run for that key. Exposing another enum member therefore takes both an entry here and a
	/// matching getter method below. IntToEnum is listed in the same array, so scripts reach it
	/// under the same library name as the values.
	/// </summary>
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("BASE", GetBASE),
		new LuaMethod("CONSUMABLE", GetCONSUMABLE),
		new LuaMethod("GEM", GetGEM),
		new LuaMethod("SCROLL_FRAGMENT", GetSCROLL_FRAGMENT),
		new LuaMethod("FELLOW", GetFELLOW),
		new LuaMethod("SOUL", GetSOUL),
		new LuaMethod("EQUIP", GetEQUIP),
		new LuaMethod("EQUIP_UP_MATERAIL", GetEQUIP_UP_MATERAIL),
		new LuaMethod("CHEST", GetCHEST),
		new LuaMethod("STAMINA_ITEM", GetSTAMINA_ITEM),
		new LuaMethod("ENEGY_ITEM", GetENEGY_ITEM),
		new LuaMethod("GEM_UP_MATERAIL", GetGEM_UP_MATERAIL),
		new LuaMethod("GOLD_ITEM", GetGOLD_ITEM),
		new LuaMethod("EQUIP_CONBINE_SCROLL", GetEQUIP_CONBINE_SCROLL),
		new LuaMethod("GEM_QUALITY_UP_MATERIAL", GetGEM_QUALITY_UP_MATERIAL),
		new LuaMethod("GEM_FRAGMENT", GetGEM_FRAGMENT),
		new LuaMethod("EXP_ITEM", GetEXP_ITEM),
		new LuaMethod("SHIP_PARTS", GetSHIP_PARTS),
		new LuaMethod("SHIP", GetSHIP),
		new LuaMethod("SHIP_UP_FRAGMENT", GetSHIP_UP_FRAGMENT),
		new LuaMethod("BADGE_ITEM", GetBADGE_ITEM),
		new LuaMethod("BADGE_ENCHANT_ITEM", GetBADGE_ENCHANT_ITEM),
		new LuaMethod("LEVEL_BOX", GetLEVEL_BOX),
		new LuaMethod("BOX", GetBOX),
		new LuaMethod("FESTIVAL_SCORE", GetFESTIVAL_SCORE),
		new LuaMethod("CRYSTAL", GetCRYSTAL),
		new LuaMethod("FESTIVAL_EXP", GetFESTIVAL_EXP),
		new LuaMethod("SELECTIVE_BOX", GetSELECTIVE_BOX),
		new LuaMethod("GROW_BOX", GetGROW_BOX),
		new LuaMethod("CHARGE_TICKET", GetCHARGE_TICKET),
		new LuaMethod("PORTRAIT_ITEM", GetPORTRAIT_ITEM),
		new LuaMethod("RESERVE8", GetRESERVE8),
		new LuaMethod("RESERVE9", GetRESERVE9),
		new LuaMethod("RESERVE10", GetRESERVE10),
		new LuaMethod("RESERVE11", GetRESERVE11),
		new LuaMethod("RESERVE12", GetRESERVE12),
		new LuaMethod("RESERVE22", GetRESERVE22),
		new LuaMethod("RESERVE23", GetRESERVE23),
		new LuaMethod("RESERVE24", GetRESERVE24),
		new LuaMethod("RESERVE25", GetRESERVE25),
		new LuaMethod("RESERVE26", GetRESERVE26),
		new LuaMethod("RESERVE27", GetRESERVE27),
		new LuaMethod("RESERVE28", GetRESERVE28),
		new LuaMethod("RESERVE29", GetRESERVE29),
		new LuaMethod("RESERVE30", GetRESERVE30),
		new LuaMethod("RESERVE31", GetRESERVE31),
		new LuaMethod("RESERVE32", GetRESERVE32),
		new LuaMethod("RESERVE33", GetRESERVE33),
		new LuaMethod("RESERVE34", GetRESERVE34),
		new LuaMethod("RESERVE35", GetRESERVE35),
		new LuaMethod("IntToEnum", IntToEnum),
	};

	/// <summary>
	/// L is the raw Lua state pointer. Each callback receives such a pointer as its argument on
	/// every call and uses that one, so nothing in the class stores L.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// The "EItemType" string is the name scripts use to reach the library. The enum's Type and
		// the enums table are handed over with it in a single call.
		LuaScriptMgr.RegisterLib(L, "EItemType", typeof(EItemType), enums);
	}
	/// <summary>
	/// The attribute marks this static method as a native callback. Ahead-of-time compiled Mono
	/// builds need it to pass a managed method to the Lua library as a C function pointer, and for
	/// the same reason every getter here stays static.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBASE(IntPtr L)
	{
		// Push places one value on top of the Lua stack.
		LuaScriptMgr.Push(L, EItemType.BASE);
		// The return value tells Lua how many of the topmost stack values are this function's
		// results. It must equal the number of pushes, which is one here.
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCONSUMABLE(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.CONSUMABLE);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGEM(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.GEM);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSCROLL_FRAGMENT(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.SCROLL_FRAGMENT);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFELLOW(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.FELLOW);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSOUL(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.SOUL);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEQUIP(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.EQUIP);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEQUIP_UP_MATERAIL(IntPtr L)
	{
		// The Lua key for this getter comes from the string in the enums table, not from this
		// member. The table string and the enum member are kept spelled the same by hand, so
		// renaming one leaves the other unchanged.
		LuaScriptMgr.Push(L, EItemType.EQUIP_UP_MATERAIL);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCHEST(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.CHEST);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSTAMINA_ITEM(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.STAMINA_ITEM);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetENEGY_ITEM(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.ENEGY_ITEM);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGEM_UP_MATERAIL(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.GEM_UP_MATERAIL);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGOLD_ITEM(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.GOLD_ITEM);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEQUIP_CONBINE_SCROLL(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.EQUIP_CONBINE_SCROLL);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGEM_QUALITY_UP_MATERIAL(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.GEM_QUALITY_UP_MATERIAL);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGEM_FRAGMENT(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.GEM_FRAGMENT);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEXP_ITEM(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.EXP_ITEM);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSHIP_PARTS(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.SHIP_PARTS);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSHIP(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.SHIP);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSHIP_UP_FRAGMENT(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.SHIP_UP_FRAGMENT);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBADGE_ITEM(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.BADGE_ITEM);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBADGE_ENCHANT_ITEM(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.BADGE_ENCHANT_ITEM);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLEVEL_BOX(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.LEVEL_BOX);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBOX(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.BOX);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFESTIVAL_SCORE(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.FESTIVAL_SCORE);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCRYSTAL(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.CRYSTAL);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFESTIVAL_EXP(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.FESTIVAL_EXP);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSELECTIVE_BOX(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.SELECTIVE_BOX);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGROW_BOX(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.GROW_BOX);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCHARGE_TICKET(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.CHARGE_TICKET);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPORTRAIT_ITEM(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.PORTRAIT_ITEM);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRESERVE8(IntPtr L)
	{
		// The RESERVE members are exported like any other value. The table jumps from RESERVE12 to
		// RESERVE22, and only the names listed there exist on the Lua side.
		LuaScriptMgr.Push(L, EItemType.RESERVE8);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRESERVE9(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.RESERVE9);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRESERVE10(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.RESERVE10);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRESERVE11(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.RESERVE11);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRESERVE12(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.RESERVE12);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRESERVE22(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.RESERVE22);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRESERVE23(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.RESERVE23);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRESERVE24(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.RESERVE24);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRESERVE25(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.RESERVE25);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRESERVE26(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.RESERVE26);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRESERVE27(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.CHARGE_TICKET);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRESERVE28(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.RESERVE28);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRESERVE29(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.RESERVE29);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRESERVE30(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.RESERVE30);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRESERVE31(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.RESERVE31);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRESERVE32(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.RESERVE32);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRESERVE33(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.RESERVE33);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRESERVE34(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.RESERVE34);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRESERVE35(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemType.RESERVE35);
		return 1;
	}
	/// <summary>
	/// IntToEnum reads its single argument from stack index 1 and returns the matching EItemType.
	/// Scripts can use it to turn a stored or received number back into an enum value for C# calls
	/// that expect one.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// lua_tonumber yields a double, and the cast to int truncates toward zero. For example,
		// 3.9 becomes 3 and -2.5 becomes -2, so fractional inputs silently map to a neighbouring
		// value.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		// A C# enum cast does not check that the number names a defined member. An integer outside
		// the enum's values still produces an EItemType holding that number rather than an error.
		EItemType o = (EItemType)arg0;
		// The enum value, not the plain integer, is pushed as the single result, matching what the
		// getters above push for the named members.
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
