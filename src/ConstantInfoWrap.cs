/// <summary>
/// Exposes ConstantInfo to Lua as a library named "ConstantInfo". Every entry is read-only, and
/// each getter pushes a literal value, so a change to ConstantInfo itself does not reach scripts
/// until the matching getter here is edited too.
/// </summary>
public class ConstantInfoWrap
{
	/// <summary>
	/// Delegates are kept in static fields so the native Lua side holds a reference the garbage
	/// collector cannot reclaim; a collected delegate would leave Lua calling a dead function
	/// pointer.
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
	/// Builds the method and field tables and hands them to RegisterLib. Registering again reuses
	/// the cached delegates, because each one is created only when its field is still null.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// The array sizes must match the number of entries filled in; an unfilled slot would be
		// passed to RegisterLib as a default entry.
		LuaMethod[] luaMethodArray1 = new LuaMethod[2];
		ref LuaMethod luaMethodPtr1 = ref luaMethodArray1[0];
		string text1 = "New";
		// Lazy creation keeps a single delegate instance per callback across repeated Register
		// calls.
		if (ConstantInfoWrap.cachedNew == null)
		{
			ConstantInfoWrap.cachedNew = new LuaInterface.LuaCSFunction(ConstantInfoWrap._CreateConstantInfo);
		}
		luaMethodPtr1 = new LuaMethod(text1, ConstantInfoWrap.cachedNew);
		ref LuaMethod luaMethodPtr2 = ref luaMethodArray1[1];
		string text2 = "GetClassType";
		if (ConstantInfoWrap.cachedGetClassType == null)
		{
			ConstantInfoWrap.cachedGetClassType = new LuaInterface.LuaCSFunction(ConstantInfoWrap.GetClassType);
		}
		luaMethodPtr2 = new LuaMethod(text2, ConstantInfoWrap.cachedGetClassType);
		LuaMethod[] luaMethodArray2 = luaMethodArray1;
		// Twenty-eight read-only fields, indexed 0 to 27 in the order they are filled below;
		// adding a field means raising this size.
		LuaField[] luaFieldArray1 = new LuaField[28];
		ref LuaField luaFieldPtr1 = ref luaFieldArray1[0];
		string text3 = "EQUIPMENT_NUM";
		if (ConstantInfoWrap.cachedEquipmentNum == null)
		{
			ConstantInfoWrap.cachedEquipmentNum = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_EQUIPMENT_NUM);
		}
		// A null setter makes the field read-only from Lua.
		luaFieldPtr1 = new LuaField(text3, ConstantInfoWrap.cachedEquipmentNum, (LuaInterface.LuaCSFunction) null);
		ref LuaField luaFieldPtr2 = ref luaFieldArray1[1];
		// The Lua name keeps the spelling METERIAL; scripts must use it exactly as written.
		string text4 = "EQUIP_METERIAL_NUM";
		if (ConstantInfoWrap.cachedEquipMaterialNum == null)
		{
			ConstantInfoWrap.cachedEquipMaterialNum = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_EQUIP_METERIAL_NUM);
		}
		luaFieldPtr2 = new LuaField(text4, ConstantInfoWrap.cachedEquipMaterialNum, (LuaInterface.LuaCSFunction) null);
		ref LuaField luaFieldPtr3 = ref luaFieldArray1[2];
		string text5 = "Fellow_Attr_Count";
		if (ConstantInfoWrap.cachedFellowAttrCount == null)
		{
			ConstantInfoWrap.cachedFellowAttrCount = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_Fellow_Attr_Count);
		}
		luaFieldPtr3 = new LuaField(text5, ConstantInfoWrap.cachedFellowAttrCount, (LuaInterface.LuaCSFunction) null);
		ref LuaField luaFieldPtr4 = ref luaFieldArray1[3];
		string text6 = "MAX_EQUIP_LEVEL";
		if (ConstantInfoWrap.cachedMaxEquipLevel == null)
		{
			ConstantInfoWrap.cachedMaxEquipLevel = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_MAX_EQUIP_LEVEL);
		}
		luaFieldPtr4 = new LuaField(text6, ConstantInfoWrap.cachedMaxEquipLevel, (LuaInterface.LuaCSFunction) null);
		ref LuaField luaFieldPtr5 = ref luaFieldArray1[4];
		string text7 = "STAR_NUM";
		if (ConstantInfoWrap.cachedStarNum == null)
		{
			ConstantInfoWrap.cachedStarNum = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_STAR_NUM);
		}
		luaFieldPtr5 = new LuaField(text7, ConstantInfoWrap.cachedStarNum, (LuaInterface.LuaCSFunction) null);
		ref LuaField luaFieldPtr6 = ref luaFieldArray1[5];
		string text8 = "ANGLE_MAX";
		if (ConstantInfoWrap.cachedAngleMax == null)
		{
			ConstantInfoWrap.cachedAngleMax = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_ANGLE_MAX);
		}
		luaFieldPtr6 = new LuaField(text8, ConstantInfoWrap.cachedAngleMax, (LuaInterface.LuaCSFunction) null);
		ref LuaField luaFieldPtr7 = ref luaFieldArray1[6];
		string text9 = "SKILL_NUM";
		if (ConstantInfoWrap.cachedSkillNum == null)
		{
			ConstantInfoWrap.cachedSkillNum = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_SKILL_NUM);
		}
		luaFieldPtr7 = new LuaField(text9, ConstantInfoWrap.cachedSkillNum, (LuaInterface.LuaCSFunction) null);
		ref LuaField luaFieldPtr8 = ref luaFieldArray1[7];
		string text10 = "LOTTERY_FREE_NUM";
		if (ConstantInfoWrap.cachedLotteryFreeNum == null)
		{
			ConstantInfoWrap.cachedLotteryFreeNum = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_LOTTERY_FREE_NUM);
		}
		luaFieldPtr8 = new LuaField(text10, ConstantInfoWrap.cachedLotteryFreeNum, (LuaInterface.LuaCSFunction) null);
		ref LuaField luaFieldPtr9 = ref luaFieldArray1[8];
		string text11 = "TEAM_MEMBER_NUM";
		if (ConstantInfoWrap.cachedTeamMemberNum == null)
		{
			ConstantInfoWrap.cachedTeamMemberNum = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_TEAM_MEMBER_NUM);
		}
		luaFieldPtr9 = new LuaField(text11, ConstantInfoWrap.cachedTeamMemberNum, (LuaInterface.LuaCSFunction) null);
		ref LuaField luaFieldPtr10 = ref luaFieldArray1[9];
		string text12 = "EXPLORE_DURABILITY_MAX";
		if (ConstantInfoWrap.cachedExploreDurabilityMax == null)
		{
			ConstantInfoWrap.cachedExploreDurabilityMax = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_EXPLORE_DURABILITY_MAX);
		}
		luaFieldPtr10 = new LuaField(text12, ConstantInfoWrap.cachedExploreDurabilityMax, (LuaInterface.LuaCSFunction) null);
		ref LuaField luaFieldPtr11 = ref luaFieldArray1[10];
		string text13 = "PATH_FINDING_NUM";
		if (ConstantInfoWrap.cachedPathFindingNum == null)
		{
			ConstantInfoWrap.cachedPathFindingNum = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_PATH_FINDING_NUM);
		}
		luaFieldPtr11 = new LuaField(text13, ConstantInfoWrap.cachedPathFindingNum, (LuaInterface.LuaCSFunction) null);
		ref LuaField luaFieldPtr12 = ref luaFieldArray1[11];
		string text14 = "QUALITY";
		if (ConstantInfoWrap.cachedQuality == null)
		{
			ConstantInfoWrap.cachedQuality = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_QUALITY);
		}
		luaFieldPtr12 = new LuaField(text14, ConstantInfoWrap.cachedQuality, (LuaInterface.LuaCSFunction) null);
		ref LuaField luaFieldPtr13 = ref luaFieldArray1[12];
		string text15 = "FELLOWQUALITY";
		if (ConstantInfoWrap.cachedFellowQuality == null)
		{
			ConstantInfoWrap.cachedFellowQuality = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_FELLOWQUALITY);
		}
		luaFieldPtr13 = new LuaField(text15, ConstantInfoWrap.cachedFellowQuality, (LuaInterface.LuaCSFunction) null);
		ref LuaField luaFieldPtr14 = ref luaFieldArray1[13];
		// The Lua name keeps the spelling PotiontTypeCount; scripts must use it exactly as
		// written.
		string text16 = "PotiontTypeCount";
		if (ConstantInfoWrap.cachedPotionTypeCount == null)
		{
			ConstantInfoWrap.cachedPotionTypeCount = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_PotiontTypeCount);
		}
		luaFieldPtr14 = new LuaField(text16, ConstantInfoWrap.cachedPotionTypeCount, (LuaInterface.LuaCSFunction) null);
		ref LuaField luaFieldPtr15 = ref luaFieldArray1[14];
		string text17 = "TIME_DELAY";
		if (ConstantInfoWrap.cachedTimeDelay == null)
		{
			ConstantInfoWrap.cachedTimeDelay = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_TIME_DELAY);
		}
		luaFieldPtr15 = new LuaField(text17, ConstantInfoWrap.cachedTimeDelay, (LuaInterface.LuaCSFunction) null);
		ref LuaField luaFieldPtr16 = ref luaFieldArray1[15];
		string text18 = "SkillPointUpTime";
		if (ConstantInfoWrap.cachedSkillPointUpTime == null)
		{
			ConstantInfoWrap.cachedSkillPointUpTime = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_SkillPointUpTime);
		}
		luaFieldPtr16 = new LuaField(text18, ConstantInfoWrap.cachedSkillPointUpTime, (LuaInterface.LuaCSFunction) null);
		ref LuaField luaFieldPtr17 = ref luaFieldArray1[16];
		// White through Orange map to ranks 1 to 5, so the highest colour rank equals the QUALITY
		// value of 5.
		string text19 = "White";
		if (ConstantInfoWrap.cachedWhite == null)
		{
			ConstantInfoWrap.cachedWhite = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_White);
		}
		luaFieldPtr17 = new LuaField(text19, ConstantInfoWrap.cachedWhite, (LuaInterface.LuaCSFunction) null);
		ref LuaField luaFieldPtr18 = ref luaFieldArray1[17];
		string text20 = "Green";
		if (ConstantInfoWrap.cachedGreen == null)
		{
			ConstantInfoWrap.cachedGreen = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_Green);
		}
		luaFieldPtr18 = new LuaField(text20, ConstantInfoWrap.cachedGreen, (LuaInterface.LuaCSFunction) null);
		ref LuaField luaFieldPtr19 = ref luaFieldArray1[18];
		string text21 = "Blue";
		if (ConstantInfoWrap.cachedBlue == null)
		{
			ConstantInfoWrap.cachedBlue = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_Blue);
		}
		luaFieldPtr19 = new LuaField(text21, ConstantInfoWrap.cachedBlue, (LuaInterface.LuaCSFunction) null);
		ref LuaField luaFieldPtr20 = ref luaFieldArray1[19];
		string text22 = "Purple";
		if (ConstantInfoWrap.cachedPurple == null)
		{
			ConstantInfoWrap.cachedPurple = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_Purple);
		}
		luaFieldPtr20 = new LuaField(text22, ConstantInfoWrap.cachedPurple, (LuaInterface.LuaCSFunction) null);
		ref LuaField luaFieldPtr21 = ref luaFieldArray1[20];
		string text23 = "Orange";
		if (ConstantInfoWrap.cachedOrange == null)
		{
			ConstantInfoWrap.cachedOrange = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_Orange);
		}
		luaFieldPtr21 = new LuaField(text23, ConstantInfoWrap.cachedOrange, (LuaInterface.LuaCSFunction) null);
		ref LuaField luaFieldPtr22 = ref luaFieldArray1[21];
		// The two load-from codes are negative (-1, -100) and the two load-to codes are positive
		// (1, 2), so the sign alone tells the two groups apart.
		string text24 = "CODE_LOADFROM_MAINCITY";
		if (ConstantInfoWrap.cachedCodeLoadFromMainCity == null)
		{
			ConstantInfoWrap.cachedCodeLoadFromMainCity = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_CODE_LOADFROM_MAINCITY);
		}
		luaFieldPtr22 = new LuaField(text24, ConstantInfoWrap.cachedCodeLoadFromMainCity, (LuaInterface.LuaCSFunction) null);
		ref LuaField luaFieldPtr23 = ref luaFieldArray1[22];
		string text25 = "CODE_LOADFROM_WORLDMAP";
		if (ConstantInfoWrap.cachedCodeLoadFromWorldMap == null)
		{
			ConstantInfoWrap.cachedCodeLoadFromWorldMap = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_CODE_LOADFROM_WORLDMAP);
		}
		luaFieldPtr23 = new LuaField(text25, ConstantInfoWrap.cachedCodeLoadFromWorldMap, (LuaInterface.LuaCSFunction) null);
		ref LuaField luaFieldPtr24 = ref luaFieldArray1[23];
		string text26 = "CODE_LOADTO_MAINCITY";
		if (ConstantInfoWrap.cachedCodeLoadToMainCity == null)
		{
			ConstantInfoWrap.cachedCodeLoadToMainCity = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_CODE_LOADTO_MAINCITY);
		}
		luaFieldPtr24 = new LuaField(text26, ConstantInfoWrap.cachedCodeLoadToMainCity, (LuaInterface.LuaCSFunction) null);
		ref LuaField luaFieldPtr25 = ref luaFieldArray1[24];
		string text27 = "CODE_LOADTO_WORLDMAP";
		if (ConstantInfoWrap.cachedCodeLoadToWorldMap == null)
		{
			ConstantInfoWrap.cachedCodeLoadToWorldMap = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_CODE_LOADTO_WORLDMAP);
		}
		luaFieldPtr25 = new LuaField(text27, ConstantInfoWrap.cachedCodeLoadToWorldMap, (LuaInterface.LuaCSFunction) null);
		ref LuaField luaFieldPtr26 = ref luaFieldArray1[25];
		string text28 = "common_icon_package";
		if (ConstantInfoWrap.cachedCommonIconPackage == null)
		{
			ConstantInfoWrap.cachedCommonIconPackage = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_common_icon_package);
		}
		luaFieldPtr26 = new LuaField(text28, ConstantInfoWrap.cachedCommonIconPackage, (LuaInterface.LuaCSFunction) null);
		ref LuaField luaFieldPtr27 = ref luaFieldArray1[26];
		string text29 = "common_icon_gold";
		if (ConstantInfoWrap.cachedCommonIconGold == null)
		{
			ConstantInfoWrap.cachedCommonIconGold = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_common_icon_gold);
		}
		luaFieldPtr27 = new LuaField(text29, ConstantInfoWrap.cachedCommonIconGold, (LuaInterface.LuaCSFunction) null);
		ref LuaField luaFieldPtr28 = ref luaFieldArray1[27];
		string text30 = "common_icon_diamond";
		if (ConstantInfoWrap.cachedCommonIconDiamond == null)
		{
			ConstantInfoWrap.cachedCommonIconDiamond = new LuaInterface.LuaCSFunction(ConstantInfoWrap.get_common_icon_diamond);
		}
		luaFieldPtr28 = new LuaField(text30, ConstantInfoWrap.cachedCommonIconDiamond, (LuaInterface.LuaCSFunction) null);
		LuaField[] luaFieldArray2 = luaFieldArray1;
		// The final null argument passes no base type, unlike the Constants and CoreEvent
		// registrations, which pass typeof(object).
		LuaScriptMgr.RegisterLib(L, "ConstantInfo", typeof(ConstantInfo), luaMethodArray2, luaFieldArray2, (System.Type) null);
	}

	/// <summary>
	/// The attribute is needed for callbacks invoked from native Lua under ahead-of-time
	/// compilation.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateConstantInfo(System.IntPtr L)
	{
		// Always raises a Lua error, so scripts can never build an instance; all values are
		// reached as static fields. The return after it is not reached when the error unwinds.
		LuaInterface.LuaDLL.luaL_error(L, "ConstantInfo class does not have a constructor function");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		// Pushes the System.Type object itself, which lets scripts compare types or use reflection
		// helpers.
		LuaScriptMgr.Push(L, ConstantInfoWrap.classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_EQUIPMENT_NUM(System.IntPtr L)
	{
		// Each getter pushes one value and returns 1, the number of Lua results.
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

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_TIME_DELAY(System.IntPtr L)
	{
		// TIME_DELAY and White both push 1; the values are equal but have separate meanings.
		LuaScriptMgr.Push(L, 1);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_SkillPointUpTime(System.IntPtr L)
	{
		// Pushes 600, the largest number pushed in this class.
		LuaScriptMgr.Push(L, 600);
		return 1;
	}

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

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_common_icon_package(System.IntPtr L)
	{
		// An atlas path; the two icon names below are sprite names meant to be looked up together
		// with this path.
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

	private static System.Type classType = typeof(ConstantInfo);
}
