/*
 * Loads the vip_charge table once at construction and keeps only the rows for the platform derived
 * from the game's channel id. It files those rows into separate dictionaries by their IsMonth
 * category. Callers read the month card, week card, package and gift dictionaries directly. They
 * can also ask for double-charge, month-card and week-card lists sorted by ascending price, which
 * are built on the first request and cached. GetChargeId skips this filtering and reads the full
 * table.
 */
using System.Collections.Generic;
using EnumInfo;						  
public class VipChargeData
{

    private Dictionary<int, VipChargeTable> mChargeData;
    private Dictionary<int, VipChargeTable> mDoubleChargeData;
    private Dictionary<int, VipChargeTable> mGiftData;
    private Dictionary<int, VipChargeTable> mMonthCardData;
    private Dictionary<int, VipChargeTable> mWeekCardData;
    private Dictionary<int, VipChargeTable> mLianTongPackageData;

    /// <summary>
    /// These category codes are compared with VipChargeTable.IsMonth in ConfigData. A row whose
    /// IsMonth matches none of the switch cases, such as TypeGrowFund or 4, is not stored in any
    /// dictionary. TypeWeekCard also serves as the threshold above which a numeric channel id is
    /// used as the platform.
    /// </summary>
    public const int TypeCharge = 0;
    public const int TypeMonthCard = 1;
    public const int TypeGift = 2;
    public const int TypeDoubleCharge = 3;
    public const int TypeGrowFund = 6;
    public const int TypeLiangTongPackage = 5;
    public const int TypeWeekCard = 10;

    public VipChargeData()
    {
        mChargeData = new Dictionary<int, VipChargeTable>();
        mDoubleChargeData = new Dictionary<int, VipChargeTable>();
        mGiftData = new Dictionary<int, VipChargeTable>();
        mMonthCardData = new Dictionary<int, VipChargeTable>();
        mWeekCardData = new Dictionary<int, VipChargeTable>();
        mLianTongPackageData = new Dictionary<int, VipChargeTable>();
        ConfigData();
    }
    public Dictionary<int, VipChargeTable> MonthCardTables
    {
        get
        {
            return mMonthCardData;
        }
    }

    public Dictionary<int, VipChargeTable> WeekCardTables
    {
        get
        {
            return mWeekCardData;
        }
    }

    public Dictionary<int, VipChargeTable> LianTongPackageData
    {
        get
        {
            return mLianTongPackageData;
        }
    }

    public Dictionary<int, VipChargeTable> GiftTables
    {
        get
        {
            return mGiftData;
        }
    }

    /// <summary>
    /// This caches the sorted double-charge list and stays null until the first call.
    /// </summary>
    private List<VipChargeTable> mChargeTables;
    public List<VipChargeTable> GetSortedDoubleChargeTables()
    {
        // The list is built only once, even when it is empty. Later calls return the same
        // instance, so later changes to the dictionary are not reflected. A caller that modifies
        // the returned list also changes the cached copy.
        if (mChargeTables == null)
        {
            mChargeTables = new List<VipChargeTable>(mDoubleChargeData.Count);
        }
        else
        {
            return mChargeTables;
        }
        foreach (var pair in mDoubleChargeData)
        {
            mChargeTables.Add(pair.Value);
        }
        //由低价到高价排序
        for (int i = mChargeTables.Count - 1; i > 0; i--)
        {
            // This is an insertion sort. Each outer pass takes element i-1 and swaps it rightward
            // while its neighbour has a lower price, so positions i-1 to the end become sorted.
            // With prices 30, 10, 20, pass i=2 changes nothing, then pass i=1 gives 10, 30, 20 and
            // then 10, 20, 30. The strict comparison keeps equal prices in the dictionary's
            // enumeration order.
            for (int j = i; j < mChargeTables.Count; j++)
            {
                if (mChargeTables[j].Price < mChargeTables[j - 1].Price)
                {
                    VipChargeTable tmp = mChargeTables[j];
                    mChargeTables[j] = mChargeTables[j - 1];
                    mChargeTables[j - 1] = tmp;
                }
            }
        }
        return mChargeTables;
    }

    private List<VipChargeTable> mMonthCardTables;
    public List<VipChargeTable> GetSortedMonthCardTables()
    {
        // This uses the same build-once caching and ascending-price insertion sort as
        // GetSortedDoubleChargeTables.
        if (mMonthCardTables == null)
        {
            mMonthCardTables = new List<VipChargeTable>(mMonthCardData.Count);
        }
        else
        {
            return mMonthCardTables;
        }
        foreach (var pair in mMonthCardData)
        {
            mMonthCardTables.Add(pair.Value);
        }
        //由低价到高价排序
        for (int i = mMonthCardTables.Count - 1; i > 0; i--)
        {
            for (int j = i; j < mMonthCardTables.Count; j++)
            {
                if (mMonthCardTables[j].Price < mMonthCardTables[j - 1].Price)
                {
                    VipChargeTable tmp = mMonthCardTables[j];
                    mMonthCardTables[j] = mMonthCardTables[j - 1];
                    mMonthCardTables[j - 1] = tmp;
                }
            }
        }
        return mMonthCardTables;
    }


    private List<VipChargeTable> mWeekCardTables;
    public List<VipChargeTable> GetSortedWeekCardTables()
    {
        // This uses the same cached ascending-price sort as the other sorted getters, applied to
        // the week card rows.
        if (mWeekCardTables == null)
        {
            mWeekCardTables = new List<VipChargeTable>(mWeekCardData.Count);
        }
        else
        {
            return mWeekCardTables;
        }
        foreach (var pair in mWeekCardData)
        {
            mWeekCardTables.Add(pair.Value);
        }
        //由低价到高价排序
        for (int i = mWeekCardTables.Count - 1; i > 0; i--)
        {
            for (int j = i; j < mWeekCardTables.Count; j++)
            {
                if (mWeekCardTables[j].Price < mWeekCardTables[j - 1].Price)
                {
                    VipChargeTable tmp = mWeekCardTables[j];
                    mWeekCardTables[j] = mWeekCardTables[j - 1];
                    mWeekCardTables[j - 1] = tmp;
                }
            }
        }
        return mWeekCardTables;
    }

    /// <summary>
    /// Looks up the id in the full charge table, whatever its platform, and returns its
    /// InsteadItem; an unknown id gives 0.
    /// </summary>
    public int GetChargeId(int id)
    {
        VipChargeTable charge = DataTableMgr.Instance.GetVipChargeTable(id);
        if (charge != null)
        {
            return charge.InsteadItem;
        }
        return 0;
    }

    private void ConfigData()
    {
        Dictionary<int, TableBase> vipCharge =  DataTableMgr.Instance.GetTableByName("vip_charge");
        int channelPlatform = (int)PlatformType.ForAndroid;
        foreach (var pair in vipCharge)
        {
            int key = pair.Key;
            VipChargeTable data = (VipChargeTable)pair.Value;
			
			// The platform is recomputed for every row but depends only on the channel id. Channel
			// "2818" maps to 2818, and a numeric channel above 10 such as "35" maps to 35.
			// Anything else, including "7" or a non-numeric id, falls back to Android.
			int  platform=(int)PlatformType.ForNone;
			platform = (int)PlatformType.ForAndroid;
				if(GameMgr.Instance.GetChannelId()== "2818")
				{
					platform = 2818;
				}
				else
				{
					int tmp = 0;
					if(int.TryParse(GameMgr.Instance.GetChannelId(), out tmp))
					{
						if(tmp > TypeWeekCard)
							platform = tmp;
					}
				}
			// Keeps the last computed platform for the fallback check below. If the table is empty
			// it stays Android and the fallback is skipped.
			channelPlatform = platform;
			// Only rows whose PlatformType equals the chosen platform are kept. Keys come from the
			// table dictionary, so Add sees each key at most once in this pass.
			if (platform == data.PlatformType)
			{
                //解析到当前应该读取的平台后，再根据类型存入不同的数据表
				switch (data.IsMonth)
				{
				    case TypeCharge:
				        mChargeData.Add(key, data);
				        break;
				    case TypeMonthCard:
				        mMonthCardData.Add(key, data);
				        break;
				    case TypeGift:
				        mGiftData.Add(key, data);
				        break;
				    case TypeDoubleCharge:
				        mDoubleChargeData.Add(key, data);
				        break;
				    case TypeLiangTongPackage:
				        mLianTongPackageData.Add(key, data);
				        break;
				    case TypeWeekCard:
				        mWeekCardData.Add(key, data);
				        break;
				}
			}
        }
        // When a channel other than Android has no plain top-up rows, the whole table is scanned
        // again with the Android platform, so the shop still lists top-ups; Android rows are
        // already stored.
        if (mChargeData.Count == 0 && channelPlatform != (int)PlatformType.ForAndroid)
	    {
	        // The fallback adds Android rows of every category, not only top-ups. The month card,
	        // gift and other dictionaries can therefore hold both channel rows and Android rows.
	        // No key repeats, because every row stored in the first pass had a platform other than
	        // Android.
	        foreach (var pair in vipCharge)
	        {
	            int key = pair.Key;
	            VipChargeTable data = (VipChargeTable)pair.Value;

	            int platform = (int)PlatformType.ForNone;
				platform = (int)PlatformType.ForAndroid;

	            if (platform == data.PlatformType)
	            {
	                //解析到当前应该读取的平台后，再根据类型存入不同的数据表
	                switch (data.IsMonth)
	                {
	                    case TypeCharge:
	                        mChargeData.Add(key, data);
	                        break;
	                    case TypeMonthCard:
	                        mMonthCardData.Add(key, data);
	                        break;
	                    case TypeGift:
	                        mGiftData.Add(key, data);
	                        break;
	                    case TypeDoubleCharge:
	                        mDoubleChargeData.Add(key, data);
	                        break;
	                    case TypeLiangTongPackage:
	                        mLianTongPackageData.Add(key, data);
	                        break;
	                    case TypeWeekCard:
	                        mWeekCardData.Add(key, data);
	                        break;
	                }
	            }
	        }
	    }
    }
}
