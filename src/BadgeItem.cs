/*
 * Models one badge instance: the static badge row looked up by item id and level, plus the
 * instance's level, owning fellow and enchant. Update is where those three values are set and the
 * row is reloaded, and setting a different fellow notifies BadgeManager. Static helpers load the
 * "badge_merge" table into a cached array, search it by star, and give a sort order for badges.
 * The description properties compute buff duration, values and rate from the buff tables and fall
 * back to the raw Describe text if any lookup throws.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 勋章类
/// </summary>
public class BadgeItem : VirtualItem
{
    public static BadgeMergeTable[] MergeConfig
    {
        get
        {
            // Built on first use, in the dictionary's enumeration order; rows that are not
            // BadgeMergeTable become null entries. If the table is missing, the cache stays null
            // and is tried again on the next access.
            if (mergeConfig == null)
            {
                Dictionary<int, TableBase> config = DataTableMgr.Instance.GetTableByName("badge_merge");
                if (config != null)
                {
                    mergeConfig = new BadgeMergeTable[config.Count];
                    int i = 0;
                    foreach (KeyValuePair<int, TableBase> table in config)
                    {
                        mergeConfig[i++] = table.Value as BadgeMergeTable;
                    }
                }
            }

            return mergeConfig;
        }
    }
    /// <summary>
    /// 获取合成配置根据目标星级
    /// </summary>
    /// <param name="targetStar"></param>
    /// <returns>返回null则没有</returns>
    public static BadgeMergeTable GetMergeConfigByTargetStar(int targetStar)
    {
        if (BadgeItem.MergeConfig == null)
        {
            return null;
        }

        // Linear scan that returns the first row whose TargetStar matches.
        for (int i = 0; i < BadgeItem.MergeConfig.Length; ++i)
        {
            if (BadgeItem.MergeConfig[i].TargetStar == targetStar)
            {
                return BadgeItem.MergeConfig[i];
            }
        }

        return null;
    }

    /// <summary>
    /// 获取合成配置根据当前星级
    /// </summary>
    /// <param name="curStar"></param>
    /// <returns>返回null则没有</returns>
    public static BadgeMergeTable GetMergeConfigByCurStar(int curStar)
    {
        if (BadgeItem.MergeConfig == null)
        {
            return null;
        }

        for (int i = 0; i < BadgeItem.MergeConfig.Length; ++i)
        {
            // This lookup matches on the row ID, not on a star field.
            if (BadgeItem.MergeConfig[i].ID == curStar)
            {
                return BadgeItem.MergeConfig[i];
            }
        }

        return null;
    }

    /// <summary>
    /// 比较勋章大小
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <returns> -1, a小； 0，相等; 1, a大</returns>
    public static int CompareBadgeItem(BadgeItem a, BadgeItem b)
    {
        // Keys in order: equipped (FellowId > 0) before unequipped, then Star, Level, enchanted
        // before not, then Quality. An equipped 3-star badge against an unequipped 5-star one
        // returns 1.
        if (a.FellowId > 0 && b.FellowId == 0)
        {
            return 1;
        }
        if (a.FellowId == 0 && b.FellowId > 0)
        {
            return -1;
        }
        if (a.Star > b.Star)
        {                        
            return 1;
        }
        if (a.Star < b.Star)
        {                        
            return -1;
        }
        if (a.Level > b.Level)
        {
            return 1;
        }
        if (a.Level < b.Level)
        {
            return -1;
        }
        if (a.EnchantId > 0 && b.EnchantId == 0)
        {
            return 1;
        }
        if (a.EnchantId == 0 && b.EnchantId > 0)
        {
            return -1;
        }
        if (a.Quality > b.Quality)
        {
            return 1;
        }
        if (a.Quality < b.Quality)
        {
            return -1;
        }
        return 0;
    }


    //勋章所属的伙伴ID
    public int FellowId
    {
        get { return mFellowId; }
        set
        {
            // The manager hears only of real changes, with the old and new ids. The ProtoBadge
            // constructor with a nonzero fellow does notify, since the field starts at 0.
            if (mFellowId != value)
            {
                int oldFellowID = mFellowId;
                mFellowId = value;
                BadgeManager.Instance.OnBadgeFellowChanged(this, oldFellowID, mFellowId);
            }
        }
    }

    //勋章的等级
    public int Level { get; private set; }

    /// <summary>
    /// 0 means no enchant.
    /// </summary>
    public int EnchantId { get; private set; }

    //勋章BUFF的ID
    public int BuffID { get { return badgeTableItem.BuffID; } }

    //增加的buff持续时间，单位毫秒
    public int TimeAdd { get { return badgeTableItem.TimeAdd; } }

    //增加的buff值加成，万分比
    public int ValueAdd { get { return badgeTableItem.ValueAdd; } }

    //消耗
    public int[][] ComsumeItem { get { return badgeTableItem.ConsumeItem; } }

    /// <summary>
    /// These pass-throughs read badgeTableItem, which Update reloads for the current ID and Level.
    /// </summary>
    public int[][] RebornConsumeItem { get { return badgeTableItem.RebornConsumeItem; } }

    public string Describe { get { return badgeTableItem.Describe; } }

    public string BigImage { get { return badgeTableItem.BigImage; } }

    public string BadgeGameImage { get { return badgeTableItem.BadgeGameImage; } }

    public int Star { get { return badgeTableItem.Star; } }

    //详细描述
    public string DetailString
    {
        get
        {
            // Time is (BuffTime + Level × TimeAdd) / 1000 seconds; each value is Value × (1 +
            // ValueAdd/10000 × AddPercent/10000); rate is Rate/10000. BuffTime 5000, Level 3 and
            // TimeAdd 500 give 6.5 s, and Value 100, ValueAdd 2000 and AddPercent 10000 give 120.
            try
            {
                //总的持续时间（秒）
                float time = (((float)DataTableMgr.Instance.GetRoleBuffTable(BuffID).BuffTime + (float)Level * (float)TimeAdd) / 1000f);
                //值
                float[] values = DataTableMgr.Instance.GetRoleBuffFunTable(BuffID).data.ConvertAll(a => (float)(a.Value * (1 + ValueAdd * 0.0001f * (a.AddPercent * 0.0001f)))).ToArray();
                //概率
                float rate = DataTableMgr.Instance.GetRoleBuffTable(BuffID).Rate * 0.0001f;

                return PocHelper.FormatDescription(Describe, time, values, rate, 0, 1, 0);
            }
            catch (Exception e)
            {
                Log.E("{0}, {1}", e.StackTrace, e.Message);
                // Any lookup failure is logged, and the unformatted text is shown instead.
                return Describe;
            }
        }
    }

    //满级详细描述
    public string MaxDetailString
    {
        get
        {
            try
            {
                // Below level 10 this builds a throwaway badge at level 10, with instance 0, no
                // fellow and no enchant, and reads its text.
                if (Level >= max_level)
                    return DetailString;
                else
                    return new BadgeItem(ID, 0, max_level).DetailString;
            }
            catch (Exception e)
            {
                Log.E("{0}, {1}", e.StackTrace, e.Message);
                return Describe;
            }
        }
    }

    //升级后的详细描述
    public string UpgradeDetailString
    {
        get
        {
            try
            {
                // Time uses Level + 1 with the current TimeAdd, while the values and the template
                // come from the next level's row. A null row throws inside the block and ends in
                // the current Describe text.
                if (Level >= max_level)
                    return DetailString;

                //总的持续时间（秒）
                float time = (((float)DataTableMgr.Instance.GetRoleBuffTable(BuffID).BuffTime + ((float)Level + 1) * (float)TimeAdd) / 1000f);
                BadgeTableItem nextLevelItem = DataTableMgr.Instance.GetBadgeTableItem(ID, Level + 1);
                //值
                float[] values = DataTableMgr.Instance.GetRoleBuffFunTable(BuffID).data.ConvertAll(a => (float)(a.Value * (1 + nextLevelItem.ValueAdd * 0.0001f * (a.AddPercent * 0.0001f)))).ToArray();
                //概率
                float rate = DataTableMgr.Instance.GetRoleBuffTable(BuffID).Rate * 0.0001f;

                return PocHelper.FormatDescription(nextLevelItem.Describe, time, values, rate, 0, 1, 0);
            }
            catch (Exception e)
            {
                Log.E("{0}, {1}", e.StackTrace, e.Message);
                return Describe;
            }
        }
    }

    //全称 （包括附魔和等级）
    public string FullName
    {
        get
        {
            // An enchant prefix "Fire " on "Badge" at level 2 gives "Fire Badge+2"; level 0 adds
            // no suffix.
            string name = this.Name;
            if (this.EnchantItem != null)
            {
                name = this.EnchantItem.PrefixName + name;
            }
            if (Level > 0)
            {
                name = name + "+" + Level;
            }
            return name;
        }
    }

    //获取等级级时的完整名称 （包括附魔和等级）
    public string GetFullNameWithLevel(int level)
    {
        // Same as FullName, but with the level given; the enchant prefix is still the current one.
        string name = this.Name;
        if (this.EnchantItem != null)
        {
            name = this.EnchantItem.PrefixName + name;
        }
        if (level > 0)
        {
            name = name + "+" + level;
        }
        return name;
    }

    public bool CanEnchant { get { return this.Star > 3; } }

    public EnchantItem EnchantItem
    {
        get
        {
            // The cached item is cleared for id 0 and rebuilt when it is missing or was made for
            // another id.
            if(EnchantId == 0)
            {
                enchantItem = null;
            }
            else if(enchantItem == null || enchantItem.ID != EnchantId)
            {
                enchantItem = new EnchantItem(EnchantId);
            }
            return enchantItem;
        }
    }

    public BadgeItem(ref ProtoBadge badge) : base(badge.id)
    {
        // InstanceId must be set before Update, which ignores a proto with a different instance
        // id.
        InstanceId = badge.instanceid;
        Update(ref badge);
    }

    public BadgeItem(int itemid, long instanceid, int level) : base(itemid)
    {
        InstanceId = instanceid;
        Type = (int)EItemType.BADGE_ITEM;
        Count = 1;
        Update(level, 0, 0);
    }

    public void Update(ref ProtoBadge badge)
    {
        if (InstanceId == badge.instanceid)
        {
            Update(badge.level, badge.fellowid, badge.enchant_id);
        }
    }

    public void Update(int level, int fellowid, int enchantid)
    {
        // FellowId goes first, so BadgeManager is notified before Level, EnchantId and the row are
        // updated. Level must be set before the row lookup that uses it.
        FellowId = fellowid;
        Level = level;
        EnchantId = enchantid;
        badgeTableItem = DataTableMgr.Instance.GetBadgeTableItem(ID, Level);

        enchantItem = EnchantId != 0 ? new EnchantItem(EnchantId) : null;
    }

    public float EffectRate = 1;

    public const int max_level = 10;

    public const string BIG_IMAGE_PACKAGE = "res/bigbadge";

    private static BadgeMergeTable[] mergeConfig;

    private BadgeTableItem badgeTableItem;
    private int mFellowId;

    /// <summary>
    /// Rebuilt by each Update and kept in step with EnchantId by the EnchantItem property.
    /// </summary>
    private EnchantItem enchantItem;
}
