/*
 * Holds the enchant state of one equipment item: limits read from config tables when it is built,
 * plus experience, buff levels and camp bonuses rebuilt from the crystals used on it. The
 * constructor runs ConfigEnchantData once, which scans the crystal, equip and breakthrough tables
 * to set MaxEnchantCount and MaxEnchantExp. SetUseCrystal replaces UseCrystalDic with a JSON list
 * of crystal id and count pairs, calls SetEnchantInfo to recompute EnchantExp, BuffLevelDic and
 * CampPlusList from scratch, then marks the local player's fight power dirty. EnchantCampPlus is
 * the bonus record that SetEnchantInfo accumulates, and it formats its own camp label and
 * percentage text. SetEnchantInfo needs the collections that ConfigEnchantData creates, so it must
 * not run after Dispose.
 */
using System.Collections.Generic;

/// <summary>
/// 魔化
/// </summary>
public class EnchantData
{
    /// <summary>
    /// Number of stars; EnchantStar splits MaxEnchantExp into this many equal steps.
    /// </summary>
    public const int MAX_ENCHANT_STAR = 4;

    public const int CRYSTAL_MAX_QUALITY = 5;

    public const int CRYSTAL_COMBINE_SHOW_MAX_NUM = 6;

    /// <summary>
    /// 装备的数据id
    /// </summary>
    private int mEquipItemID = 0;

    /// <summary>
    /// Enchants already spent; RestEnchantCount subtracts it from mCurrentCanEnchantCount, and only
    /// the public setter changes it.
    /// </summary>
    private int mEnchantCount = 0;

    /// <summary>
    /// Total experience from used crystals; SetEnchantInfo resets it to 0 and re-sums each
    /// crystal's Exp times its count.
    /// </summary>
    private int mEnchantExp = 0;

    /// <summary>
    /// 使用晶石id,数量
    /// </summary>
    private Dictionary<int, int> mUseCrystalDic;

    /// <summary>
    /// 阵营加成数据
    /// </summary>
    private List<EnchantCampPlus> mCampPlusList;

    /// <summary>
    /// key是阵营类型
    /// </summary>
    private Dictionary<int, Dictionary<int, EnchantCampPlus>> mCrystalPlusDic;

    /// <summary>
    /// key是buffID
    /// </summary>
    private Dictionary<int, int> mBuffLevelDic;

    /// <summary>
    /// MaxEnchantCount times the highest Exp of any crystal usable on this equipment; stays 0 when
    /// a table lookup fails, and the public setter can overwrite it.
    /// </summary>
    private int mMaxEnchantExp = 0;

    /// <summary>
    /// ImbueTimes of the breakthrough row found in ConfigEnchantData; there is no setter, so it
    /// changes only through that method.
    /// </summary>
    private int mMaxEnchantCount = 0;

    /// <summary>
    /// 当前可以魔化次数
    /// </summary>
    private int mCurrentCanEnchantCount = 0;

    /// <summary>
    /// 当前选择的晶石
    /// </summary>
    private CrystalItem mChooseCrystal = null;

    /// <summary>
    /// Config tables are read only here, so the limits reflect the tables at construction time.
    /// </summary>
    public EnchantData(int itemID)
    {
        mEquipItemID = itemID;
        ConfigEnchantData();
    }

    /// <summary>
    /// 获取装备的数据id
    /// </summary>
    public int EquipItemID
    {
        get
        {
            return mEquipItemID;
        }
    }

    public int EnchantCount
    {
        get
        {
            return mEnchantCount;
        }
        set
        {
            mEnchantCount = value;
        }
    }

    public int CurrentCanEnchantCount
    {
        get
        {
            return mCurrentCanEnchantCount;
        }
        set
        {
            mCurrentCanEnchantCount = value;
        }
    }

    public int EnchantExp
    {
        get
        {
            return mEnchantExp;
        }
        set
        {
            mEnchantExp = value;
        }
    }

    /// <summary>
    /// 总次数获取
    /// </summary>
    public int MaxEnchantCount
    {
        get
        {
            return mMaxEnchantCount;
        }
    }

    public CrystalItem ChooseCrystal
    {
        get
        {
            return mChooseCrystal;
        }
        set
        {
            mChooseCrystal = value;
        }
    }

    public List<EnchantCampPlus> CampPlusList
    {
        get
        {
            return mCampPlusList;
        }
        set
        {
            mCampPlusList = value;
        }
    }

    /// <summary>
    /// 最大经验
    /// </summary>
    public int MaxEnchantExp
    {
        get
        {
            return mMaxEnchantExp;
        }
		set 
		{ 
			mMaxEnchantExp = value; 
		}
    }

    /// <summary>
    /// 魔化星星数量
    /// </summary>
    public int EnchantStar
    {
        get
        {
            // Each star is a quarter of MaxEnchantExp, using integer division; this guard returns
            // 0 when the max is below 4, which would otherwise divide by zero. E.g. max 1000 and
            // exp 600 give 600 / 250 = 1 star; the result is not capped, so exp above the max
            // yields more than 4.
            if (mMaxEnchantExp / MAX_ENCHANT_STAR == 0)
            {
                return 0;
            }

            return mEnchantExp / (mMaxEnchantExp / MAX_ENCHANT_STAR);
        }
    }

    public int RestEnchantCount
    {
        get
        {
            // Not clamped: 5 allowed and 7 spent gives -2.
            return mCurrentCanEnchantCount - mEnchantCount;
        }
    }
		
	public Dictionary<int, int> BuffLevelDic
	{
		get
		{
			// Created lazily so callers get an empty dictionary, not null, before any crystal data
			// arrives or after Dispose.
			if (mBuffLevelDic == null)
			{
				mBuffLevelDic = new Dictionary<int, int>();
			}
			return mBuffLevelDic;
		}
	}

    public Dictionary<int, int> UseCrystalDic
    {
        get
        {
            if (mUseCrystalDic == null)
            {
                mUseCrystalDic = new Dictionary<int, int>();
            }
            return mUseCrystalDic;
        }
    }

    /// <summary>
    /// Clears each collection and sets it to null, clearing the inner per-camp dictionaries first.
    /// The lazy getters recreate UseCrystalDic and BuffLevelDic, while CampPlusList then returns
    /// null.
    /// </summary>
    public void Dispose()
    {
        if (mCampPlusList != null)
        {
            mCampPlusList.Clear();
            mCampPlusList = null;
        }

        if (mUseCrystalDic != null)
        {
            mUseCrystalDic.Clear();
            mUseCrystalDic = null;
        }
		
		if (mBuffLevelDic != null)
        {
            mBuffLevelDic.Clear();
            mBuffLevelDic = null;
        }
		
		if (mCrystalPlusDic != null)
        {
            foreach (Dictionary<int, EnchantCampPlus> value in mCrystalPlusDic.Values)
            {
                if (value != null)
                {
                    value.Clear();
                }
            }
            mCrystalPlusDic.Clear();
            mCrystalPlusDic = null;
        }
    }		

    /// <summary>
    /// 配置魔化信息
    /// </summary>
    private void ConfigEnchantData()
    {
        // Created before the equip lookup, so they exist even when the equip row is missing and
        // SetEnchantInfo can clear them.
        mCampPlusList = new List<EnchantCampPlus>();
        mCrystalPlusDic = new Dictionary<int, Dictionary<int, EnchantCampPlus>>();
        EquipTable equipData = DataTableMgr.Instance.GetEquipTable(mEquipItemID);
        if (equipData != null)
        {
            int equipCrystalLevel = equipData.CrystalLevel;

            int maxCrystalExp = 0;
            // Scans every crystal row and keeps the highest Exp among crystals whose Level is at
            // most the equipment's CrystalLevel and whose AttrType is listed in CrystalAttrType;
            // with no match it stays 0, making MaxEnchantExp 0.
            Dictionary<int, TableBase> crystalDic = DataTableMgr.Instance.GetTableByName("crystal_item");
            if (crystalDic != null)
            {
                foreach (KeyValuePair<int, TableBase> item in crystalDic)
                {
                    CrystalItemTable crystalData = (item.Value as CrystalItemTable);
                    if (crystalData.Level <= equipCrystalLevel)
                    {
                        if (equipData.CrystalAttrType.Contains(crystalData.AttrType))
                        {
                            maxCrystalExp = crystalData.Exp > maxCrystalExp ? crystalData.Exp : maxCrystalExp;
                        }
                    }
                }
            }

            EquipBreakThrouhtTable eeqipBreakThrouhtTable = DataTableMgr.Instance.GetEquipBreakThrouhtTable(equipData.CampQuality);
            if (eeqipBreakThrouhtTable != null)
            {
                Dictionary<int, EquipBreakThrouhtTable.stEquipBreakThrouhtParam> equipBreakThrouhtDic = eeqipBreakThrouhtTable.data;
                EquipBreakThrouhtTable.stEquipBreakThrouhtParam equipBreakThrouhtData;
                // Looks up the key equal to the number of entries, which is the last stage only
                // when stages are keyed 1 to N; if that key is absent both maxima stay 0.
                if (equipBreakThrouhtDic.TryGetValue(equipBreakThrouhtDic.Count, out equipBreakThrouhtData))
                {
                    mMaxEnchantCount = equipBreakThrouhtData.ImbueTimes;
                    // E.g. ImbueTimes 10 and a top crystal Exp of 100 give MaxEnchantExp 1000.
                    mMaxEnchantExp = mMaxEnchantCount * maxCrystalExp;
                }
            }
        }
    }

    /// <summary>
    /// respone is an array of [crystalID, count] arrays; entries with fewer than two elements are
    /// skipped, and a repeated crystal id keeps its first count instead of adding to it.
    /// </summary>
    public void SetUseCrystal(JSONObject respone)
    {
        if (mUseCrystalDic == null)
        {
            mUseCrystalDic = new Dictionary<int, int>();
        }
        else
        {
            // Cleared rather than merged, so the dictionary matches the latest list exactly.
            mUseCrystalDic.Clear();
        }

        for (int i = 0; i < respone.Count; i++)
        {
            JSONObject item = respone[i];
            if (item.Count > 1)
            {
                int crystalID = item[0].i;
                int count = item[1].i;
                if (!mUseCrystalDic.ContainsKey(crystalID))
                {
                    mUseCrystalDic.Add(crystalID, count);
                }
            }
        }

        // Recomputed only after the whole list is loaded; the fight power flag is set only when a
        // local player exists.
        SetEnchantInfo();

        if (GameMgr.Instance.LocalPlayerInfo != null)
        {
            GameMgr.Instance.LocalPlayerInfo.FightPowerDirty = true;
        }
    }

    /// <summary>
    /// 设置魔化信息
    /// </summary>
    public void SetEnchantInfo()
    {
        // All derived data is reset first, so repeated calls give the same result instead of
        // accumulating.
        mEnchantExp = 0;
        mCampPlusList.Clear();
        mCrystalPlusDic.Clear();

        if (mBuffLevelDic == null)
		{
			mBuffLevelDic = new Dictionary<int, int>();
		}
		else
        {
            mBuffLevelDic.Clear();
        }

        // Crystals missing from the crystal table are skipped and add nothing to exp, buff levels
        // or bonuses.
        foreach (KeyValuePair<int, int> item in mUseCrystalDic)
        {
            int crystalID = item.Key;
            int count = item.Value;
            CrystalItemTable crystalData = DataTableMgr.Instance.GetCrystalItemTable(crystalID);
            if (crystalData != null)
            {
                // E.g. Exp 50 with count 4 adds 200.
                mEnchantExp += crystalData.Exp * count;
                //key教阵营类型，然后不同的铸魂属性做为value的key
                int campType = crystalData.CampType;
                int campAttackType = crystalData.AttrType;
                EnchantCampPlus plusItem = null;

                Dictionary<int, EnchantCampPlus> subCrystalPlusDic = null;
                if (!mCrystalPlusDic.TryGetValue(campType, out subCrystalPlusDic))
                {
                    subCrystalPlusDic = new Dictionary<int, EnchantCampPlus>();
                    mCrystalPlusDic.Add(campType, subCrystalPlusDic);
                }

                // Buff levels add up across every crystal sharing a BuffID, whatever its camp:
                // Addition 2 with count 3 adds 6.
                if (!mBuffLevelDic.ContainsKey(crystalData.BuffID))
                {
                    mBuffLevelDic.Add(crystalData.BuffID, (crystalData.Addition * count));
                }
                else
                {
                    mBuffLevelDic[crystalData.BuffID] += crystalData.Addition * count;
                }

                RoleBuffFunctionTable buffConfig = DataTableMgr.Instance.GetRoleBuffFunTable(crystalData.BuffID);
                // Without a buff row holding at least one parameter, the crystal still counts
                // toward exp and buff level but adds no camp bonus.
                if (buffConfig != null && buffConfig.data.Count > 0)
                {
                    RoleBuffFunctionTable.stRBFunParam buffParam = buffConfig.data[0];
                    // One bonus per camp and attack type, keeping the sign rule used by
                    // CrystalItem: buff Value 100, Addition 2, count 3 and AttrType 1 give +600,
                    // and AttrType 2 would give -600; a later crystal with the same camp and type
                    // adds to it.
                    if (!subCrystalPlusDic.TryGetValue(campAttackType, out plusItem))
                    {
                        plusItem = new EnchantCampPlus();
                        plusItem.CampType = campType;
                        plusItem.PlusType = campAttackType;
                        plusItem.PlusValue = buffParam.Value * crystalData.Addition * count * (crystalData.AttrType == 1 ? 1 : -1);
                        subCrystalPlusDic.Add(campAttackType, plusItem);
                    }
                    else
                    {
                        plusItem.PlusValue += buffParam.Value * crystalData.Addition * count * (crystalData.AttrType == 1 ? 1 : -1);
                    }
                }
            }
        }

        // Flattened into the public list grouped by camp, in dictionary enumeration order.
        foreach (Dictionary<int, EnchantCampPlus> dic in mCrystalPlusDic.Values)
        {
            foreach (EnchantCampPlus item in dic.Values)
            {
                mCampPlusList.Add(item);
            }
        }
    }
}

/// <summary>
/// 魔化加成数值
/// </summary>
public class EnchantCampPlus
{
    public int CampType;
    public int PlusType;
    public int PlusValue;

    /// <summary>
    /// 获取描述
    /// </summary>
    /// <returns></returns>
    public string GetDes()
    {
        string des = string.Empty;
        // Camp types 1 to 4 map to localized camp names; any other value leaves the name empty.
        switch (CampType)
        {
            case 1:
                des += KeywordsMgr.T("MAIN_CAMP_CARIBBEAN");
                break;
            case 2:
                des += KeywordsMgr.T("MAIN_CAMP_NAVY");
                break;
            case 3:
                des += KeywordsMgr.T("MAIN_CAMP_SEA_MONSTER");
                break;
            case 4:
                des += KeywordsMgr.T("MAIN_CAMP_OTHER");
                break;
        }
        // For plus types 1 and 2 the camp name is inserted into a localized format string; other
        // types return the bare camp name.
        switch (PlusType)
        {
            case 1:
                des = string.Format(KeywordsMgr.T("MSG_HURT"), des);
                break;
            case 2:
                des = string.Format(KeywordsMgr.T("MSG_DAMAGE_REDUCTION"), des);
                break;
        }
        return des;
    }
    /// <summary>
    /// 获取属性加成
    /// </summary>
    /// <returns></returns>
    public string GetValueDes()
    {
        // PlusValue is kept in hundredths of a percent: 150 shows as "1.5%" and -150 as "-1.5%".
        string des = (PlusValue /100f) + "%";
        return des;
    }
}
