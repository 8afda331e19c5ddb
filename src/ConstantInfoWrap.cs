/// <summary>
/// Exposes a fixed set of game constants to Lua as a read-only library named "ConstantInfo".
/// Register builds two method entries and twenty-eight field entries, each backed by a static
/// callback whose delegate is created once and kept in a static field, then passes them to
/// LuaScriptMgr.RegisterLib with typeof(ConstantInfo) and no base type. Every field getter ignores
/// the Lua stack contents, pushes one literal number or string, and returns 1 as the result count;
/// no value is read from ConstantInfo itself. Calling New from Lua always raises an error, so
/// scripts can only read the fields.
/// </summary>
public class ConstantInfoWrap
{
	/// <summary>
	/// Each delegate is built lazily in Register and kept here, so repeated Register calls reuse
	/// one instance per callback and the delegate stays reachable for as long as native Lua may
	/// hold a pointer to it.
	/// </summary>
	private static LuaInterface.LuaCSFunction cachedNew;
	private static LuaInterface.LuaCSFunction cachedGetClassType;
	private static LuaInterface.LuaCSFunction cachedEquipmentNum;
	private static LuaInterface.LuaCSFunction cachedEquipMaterialNum;
	private static LuaInterface.LuaCSFunction cachedFellowAttrCount;
	private static LuaInterface.LuaCSFunction cachedMaxEquipLevel;
	private static LuaInterface.LuaCSFunction cachedStarNum;
	private static LuaInterface.LuaCSFunction cachedAngleMax;
	private static LuaInterface.LuaCSFunction cachedSkillNum;
	private static LuaInterface.LuaCSFunction cachedLotteryFreeNum;
	private static LuaInterface.LuaCSFunction cachedTeamMemberNum;
	private static LuaInterface.LuaCSFunction cachedExploreDurabilityMax;
	private static LuaInterface.LuaCSFunction cachedPathFindingNum;
	private static LuaInterface.LuaCSFunction cachedQuality;
	private static LuaInterface.LuaCSFunction cachedFellowQuality;
	private static LuaInterface.LuaCSFunction cachedPotionTypeCount;
	private static LuaInterface.LuaCSFunction cachedTimeDelay;
	private static LuaInterface.LuaCSFunction cachedSkillPointUpTime;
	private static LuaInterface.LuaCSFunction cachedWhite;
	private static LuaInterface.LuaCSFunction cachedGreen;
	private static LuaInterface.LuaCSFunction cachedBlue;
	private static LuaInterface.LuaCSFunction cachedPurple;
	private static LuaInterface.LuaCSFunction cachedOrange;
	private static LuaInterface.LuaCSFunction cachedCodeLoadFromMainCity;
	private static LuaInterface.LuaCSFunction cachedCodeLoadFromWorldMap;
	private static LuaInterface.LuaCSFunction cachedCodeLoadToMainCity;
	private static LuaInterface.LuaCSFunction cachedCodeLoadToWorldMap;
	private static LuaInterface.LuaCSFunction cachedCommonIconPackage;
	private static LuaInterface.LuaCSFunction cachedCommonIconGold;
	private static LuaInterface.LuaCSFunction cachedCommonIconDiamond;

	public ConstantInfoWrap()
	{
	}

	/// <summary>
	/// Must run against a valid Lua state before scripts touch ConstantInfo. The array sizes are
	/// fixed: methods holds 2 slots and fields 28, and every index from 0 to 27 is filled exactly
	/// once. Adding a constant therefore means enlarging the fields array, adding a cached delegate
	/// field and a getter, and using the next free index.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[2];
		if (ConstantInfoWrap.cachedNew == null)
		{
			ConstantInfoWrap.cachedNew = new LuaInterface.LuaCSFunction(ConstantInfoWrap._CreateConstantInfo);
		}
		methods[0] = new LuaMethod("New", ConstantInfoWrap.cachedNew);
		if (ConstantInfoWrap.cachedGetClassType == null)
		{
			ConstantInfoWrap.cachedGetClassType = new LuaInterface.LuaCSFunction(ConstantInfoWrap.GetClassType);
		}
		methods[1] = new LuaMethod("GetClassType", ConstantInfoWrap.cachedGetClassType);
		// Each LuaField gets a getter and a null setter, so from Lua every entry reads like a
		// constant and has no assignment callback.
		LuaField[] fields = new LuaField[28];
		if (ConstantInfoWrap.cachedEquipmentNum == null)
		{
			ConstantInfoWrap.cachedEquipmentNum = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_EQUIPMENT_NUM);
		}
		fields[0] = new LuaField("EQUIPMENT_NUM", ConstantInfoWrap.cachedEquipmentNum, (LuaInterface.LuaCSFunction) null);
		if (ConstantInfoWrap.cachedEquipMaterialNum == null)
		{
			ConstantInfoWrap.cachedEquipMaterialNum = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_EQUIP_METERIAL_NUM);
		}
		// The exported key is the string given here, not the C# member name: Lua sees
		// EQUIP_METERIAL_NUM while the cache field is cachedEquipMaterialNum, so renaming C#
		// members changes nothing for scripts, but changing this string does.
		fields[1] = new LuaField("EQUIP_METERIAL_NUM", ConstantInfoWrap.cachedEquipMaterialNum, (LuaInterface.LuaCSFunction) null);
		if (ConstantInfoWrap.cachedFellowAttrCount == null)
		{
			ConstantInfoWrap.cachedFellowAttrCount = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_Fellow_Attr_Count);
		}
		fields[2] = new LuaField("Fellow_Attr_Count", ConstantInfoWrap.cachedFellowAttrCount, (LuaInterface.LuaCSFunction) null);
		if (ConstantInfoWrap.cachedMaxEquipLevel == null)
		{
			ConstantInfoWrap.cachedMaxEquipLevel = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_MAX_EQUIP_LEVEL);
		}
		fields[3] = new LuaField("MAX_EQUIP_LEVEL", ConstantInfoWrap.cachedMaxEquipLevel, (LuaInterface.LuaCSFunction) null);
		if (ConstantInfoWrap.cachedStarNum == null)
		{
			ConstantInfoWrap.cachedStarNum = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_STAR_NUM);
		}
		fields[4] = new LuaField("STAR_NUM", ConstantInfoWrap.cachedStarNum, (LuaInterface.LuaCSFunction) null);
		if (ConstantInfoWrap.cachedAngleMax == null)
		{
			ConstantInfoWrap.cachedAngleMax = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_ANGLE_MAX);
		}
		fields[5] = new LuaField("ANGLE_MAX", ConstantInfoWrap.cachedAngleMax, (LuaInterface.LuaCSFunction) null);
		if (ConstantInfoWrap.cachedSkillNum == null)
		{
			ConstantInfoWrap.cachedSkillNum = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_SKILL_NUM);
		}
		fields[6] = new LuaField("SKILL_NUM", ConstantInfoWrap.cachedSkillNum, (LuaInterface.LuaCSFunction) null);
		if (ConstantInfoWrap.cachedLotteryFreeNum == null)
		{
			ConstantInfoWrap.cachedLotteryFreeNum = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_LOTTERY_FREE_NUM);
		}
		fields[7] = new LuaField("LOTTERY_FREE_NUM", ConstantInfoWrap.cachedLotteryFreeNum, (LuaInterface.LuaCSFunction) null);
		if (ConstantInfoWrap.cachedTeamMemberNum == null)
		{
			ConstantInfoWrap.cachedTeamMemberNum = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_TEAM_MEMBER_NUM);
		}
		fields[8] = new LuaField("TEAM_MEMBER_NUM", ConstantInfoWrap.cachedTeamMemberNum, (LuaInterface.LuaCSFunction) null);
		if (ConstantInfoWrap.cachedExploreDurabilityMax == null)
		{
			ConstantInfoWrap.cachedExploreDurabilityMax = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_EXPLORE_DURABILITY_MAX);
		}
		fields[9] = new LuaField("EXPLORE_DURABILITY_MAX", ConstantInfoWrap.cachedExploreDurabilityMax, (LuaInterface.LuaCSFunction) null);
		if (ConstantInfoWrap.cachedPathFindingNum == null)
		{
			ConstantInfoWrap.cachedPathFindingNum = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_PATH_FINDING_NUM);
		}
		fields[10] = new LuaField("PATH_FINDING_NUM", ConstantInfoWrap.cachedPathFindingNum, (LuaInterface.LuaCSFunction) null);
		if (ConstantInfoWrap.cachedQuality == null)
		{
			ConstantInfoWrap.cachedQuality = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_QUALITY);
		}
		fields[11] = new LuaField("QUALITY", ConstantInfoWrap.cachedQuality, (LuaInterface.LuaCSFunction) null);
		if (ConstantInfoWrap.cachedFellowQuality == null)
		{
			ConstantInfoWrap.cachedFellowQuality = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_FELLOWQUALITY);
		}
		fields[12] = new LuaField("FELLOWQUALITY", ConstantInfoWrap.cachedFellowQuality, (LuaInterface.LuaCSFunction) null);
		if (ConstantInfoWrap.cachedPotionTypeCount == null)
		{
			ConstantInfoWrap.cachedPotionTypeCount = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_PotiontTypeCount);
		}
		// Scripts must use the key exactly as spelled in this string, "PotiontTypeCount", to reach
		// the getter.
		fields[13] = new LuaField("PotiontTypeCount", ConstantInfoWrap.cachedPotionTypeCount, (LuaInterface.LuaCSFunction) null);
		if (ConstantInfoWrap.cachedTimeDelay == null)
		{
			ConstantInfoWrap.cachedTimeDelay = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_TIME_DELAY);
		}
		fields[14] = new LuaField("TIME_DELAY", ConstantInfoWrap.cachedTimeDelay, (LuaInterface.LuaCSFunction) null);
		if (ConstantInfoWrap.cachedSkillPointUpTime == null)
		{
			ConstantInfoWrap.cachedSkillPointUpTime = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_SkillPointUpTime);
		}
		fields[15] = new LuaField("SkillPointUpTime", ConstantInfoWrap.cachedSkillPointUpTime, (LuaInterface.LuaCSFunction) null);
		if (ConstantInfoWrap.cachedWhite == null)
		{
			ConstantInfoWrap.cachedWhite = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_White);
		}
		fields[16] = new LuaField("White", ConstantInfoWrap.cachedWhite, (LuaInterface.LuaCSFunction) null);
		if (ConstantInfoWrap.cachedGreen == null)
		{
			ConstantInfoWrap.cachedGreen = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_Green);
		}
		fields[17] = new LuaField("Green", ConstantInfoWrap.cachedGreen, (LuaInterface.LuaCSFunction) null);
		if (ConstantInfoWrap.cachedBlue == null)
		{
			ConstantInfoWrap.cachedBlue = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_Blue);
		}
		fields[18] = new LuaField("Blue", ConstantInfoWrap.cachedBlue, (LuaInterface.LuaCSFunction) null);
		if (ConstantInfoWrap.cachedPurple == null)
		{
			ConstantInfoWrap.cachedPurple = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_Purple);
		}
		fields[19] = new LuaField("Purple", ConstantInfoWrap.cachedPurple, (LuaInterface.LuaCSFunction) null);
		if (ConstantInfoWrap.cachedOrange == null)
		{
			ConstantInfoWrap.cachedOrange = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_Orange);
		}
		fields[20] = new LuaField("Orange", ConstantInfoWrap.cachedOrange, (LuaInterface.LuaCSFunction) null);
		if (ConstantInfoWrap.cachedCodeLoadFromMainCity == null)
		{
			ConstantInfoWrap.cachedCodeLoadFromMainCity = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_CODE_LOADFROM_MAINCITY);
		}
		fields[21] = new LuaField("CODE_LOADFROM_MAINCITY", ConstantInfoWrap.cachedCodeLoadFromMainCity, (LuaInterface.LuaCSFunction) null);
		if (ConstantInfoWrap.cachedCodeLoadFromWorldMap == null)
		{
			ConstantInfoWrap.cachedCodeLoadFromWorldMap = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_CODE_LOADFROM_WORLDMAP);
		}
		fields[22] = new LuaField("CODE_LOADFROM_WORLDMAP", ConstantInfoWrap.cachedCodeLoadFromWorldMap, (LuaInterface.LuaCSFunction) null);
		if (ConstantInfoWrap.cachedCodeLoadToMainCity == null)
		{
			ConstantInfoWrap.cachedCodeLoadToMainCity = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_CODE_LOADTO_MAINCITY);
		}
		fields[23] = new LuaField("CODE_LOADTO_MAINCITY", ConstantInfoWrap.cachedCodeLoadToMainCity, (LuaInterface.LuaCSFunction) null);
		if (ConstantInfoWrap.cachedCodeLoadToWorldMap == null)
		{
			ConstantInfoWrap.cachedCodeLoadToWorldMap = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_CODE_LOADTO_WORLDMAP);
		}
		fields[24] = new LuaField("CODE_LOADTO_WORLDMAP", ConstantInfoWrap.cachedCodeLoadToWorldMap, (LuaInterface.LuaCSFunction) null);
		if (ConstantInfoWrap.cachedCommonIconPackage == null)
		{
			ConstantInfoWrap.cachedCommonIconPackage = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_common_icon_package);
		}
		fields[25] = new LuaField("common_icon_package", ConstantInfoWrap.cachedCommonIconPackage, (LuaInterface.LuaCSFunction) null);
		if (ConstantInfoWrap.cachedCommonIconGold == null)
		{
			ConstantInfoWrap.cachedCommonIconGold = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_common_icon_gold);
		}
		fields[26] = new LuaField("common_icon_gold", ConstantInfoWrap.cachedCommonIconGold, (LuaInterface.LuaCSFunction) null);
		if (ConstantInfoWrap.cachedCommonIconDiamond == null)
		{
			ConstantInfoWrap.cachedCommonIconDiamond = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_common_icon_diamond);
		}
		fields[27] = new LuaField("common_icon_diamond", ConstantInfoWrap.cachedCommonIconDiamond, (LuaInterface.LuaCSFunction) null);
		// Passes null as the base type, where the other wrappers pass typeof(object);
		// "ConstantInfo" is the global name scripts use to reach these entries.
		LuaScriptMgr.RegisterLib(L, "ConstantInfo", typeof(ConstantInfo), methods, fields, (System.Type) null);
	}

	/// <summary>
	/// Bound to New; luaL_error raises a Lua error with this message, so no ConstantInfo instance
	/// is created from Lua and scripts only read the static fields.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateConstantInfo(System.IntPtr L)
	{
		LuaInterface.LuaDLL.luaL_error(L, "ConstantInfo class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Pushes the System.Type held in classType, so Lua can obtain typeof(ConstantInfo) without an
	/// instance.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, ConstantInfoWrap.classType);
		return 1;
	}

	/// <summary>
	/// Each getter below follows one pattern: push a single value onto the Lua stack and return 1,
	/// the number of results Lua receives. The argument slots are never read, so the value is the
	/// same on every call and does not depend on any ConstantInfo state. EQUIPMENT_NUM and
	/// EQUIP_METERIAL_NUM both yield 6.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_EQUIPMENT_NUM(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 6);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_EQUIP_METERIAL_NUM(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 6);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Fellow_Attr_Count(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 20);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_MAX_EQUIP_LEVEL(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 9);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_STAR_NUM(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 18);
		return 1;
	}

	/// <summary>
	/// ANGLE_MAX, LOTTERY_FREE_NUM, TEAM_MEMBER_NUM, EXPLORE_DURABILITY_MAX, QUALITY,
	/// PotiontTypeCount and Orange all push 5; they are separate methods, so changing one literal
	/// leaves the others untouched.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ANGLE_MAX(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 5);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_SKILL_NUM(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 4);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_LOTTERY_FREE_NUM(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 5);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_TEAM_MEMBER_NUM(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 5);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_EXPLORE_DURABILITY_MAX(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 5);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_PATH_FINDING_NUM(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 8);
		return 1;
	}

	/// <summary>
	/// QUALITY yields 5 while FELLOWQUALITY yields 12; both are independent literals, not derived
	/// from the White to Orange values below.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_QUALITY(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 5);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_FELLOWQUALITY(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 12);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_PotiontTypeCount(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 5);
		return 1;
	}

	/// <summary>
	/// TIME_DELAY pushes the integer 1, the same number as White and CODE_LOADTO_MAINCITY, so Lua
	/// code cannot tell these apart by value alone.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_TIME_DELAY(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 1);
		return 1;
	}

	/// <summary>
	/// SkillPointUpTime pushes 600, the largest number exported here; like the rest it is an int,
	/// so Lua receives a number with no fractional part.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_SkillPointUpTime(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 600);
		return 1;
	}

	/// <summary>
	/// White through Orange push the consecutive integers 1 to 5 in field order (White 1, Green 2,
	/// Blue 3, Purple 4, Orange 5), so scripts can order them with numeric comparisons.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_White(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 1);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Green(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 2);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Blue(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 3);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Purple(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 4);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Orange(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 5);
		return 1;
	}

	/// <summary>
	/// The two LOADFROM codes are negative (-1 and -100) and the two LOADTO codes positive (1 and
	/// 2), so the groups differ by sign; -100 matches no other number exported by this class.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_CODE_LOADFROM_MAINCITY(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, -1);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_CODE_LOADFROM_WORLDMAP(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, -100);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_CODE_LOADTO_MAINCITY(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 1);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_CODE_LOADTO_WORLDMAP(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 2);
		return 1;
	}

	/// <summary>
	/// The three icon fields push strings instead of numbers: common_icon_package yields
	/// "res/atlas_common", and the gold and diamond getters yield "icon_gold" and "icon_diamond".
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_common_icon_package(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, "res/atlas_common");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_common_icon_gold(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, "icon_gold");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_common_icon_diamond(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, "icon_diamond");
		return 1;
	}

	/// <summary>
	/// Read by GetClassType; as a static initializer it is set before any static member of the
	/// class is first used, including the callbacks registered above.
	/// </summary>
	private static System.Type classType = typeof(ConstantInfo);
}
