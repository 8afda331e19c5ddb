/*
 * Loads star-up data for every id in the "role_star_up_attr" table set into three nested maps
 * keyed by id and then star level: consume lists, buff id arrays and buff description strings. The
 * constructor builds all three, so the first Instance access does the full read, and Dispose
 * clears them and drops the instance. The cost getters add one to the star they are given, so they
 * read the row for the next star. A next star of 19 is where the first non-soul count moves from
 * GetStarUpGold to GetStarUpStone. The description getters label star i as level i - 18.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SoulInfo
{

    #region  单例
    private static SoulInfo mInstance;
    public SoulInfo()
    {
        // The three maps must exist before the Config methods run, since each of them adds
        // straight into one of these fields.
        mStarUpCost = new Dictionary<int, Dictionary<int, ItemData[]>>();
        mBuff = new Dictionary<int, Dictionary<int, int[]>>();
        mBuffDsc = new Dictionary<int, Dictionary<int, string>>();

        ConfigInfo();
        ConfigBuff();
        ConfigBuffDsc();
    }

    public static SoulInfo Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new SoulInfo();
            }
            return mInstance;
        }
    }
    #endregion

    #region  公有接口
    public static void Dispose()
    {
        if (mInstance == null)
        {
            return;
        }
        // Inner maps are cleared before the outer one, then the field is nulled; afterwards
        // Instance builds a new object by rereading the tables.
        if (mInstance.mStarUpCost != null)
        {
            foreach (KeyValuePair<int, Dictionary<int, ItemData[]>> kvp in mInstance.mStarUpCost)
            {
                kvp.Value.Clear();
            }
            mInstance.mStarUpCost.Clear();
            mInstance.mStarUpCost = null;
        }
        if (mInstance.mBuff != null)
        {
            foreach (KeyValuePair<int, Dictionary<int, int[]>> kvp in mInstance.mBuff)
            {
                kvp.Value.Clear();
            }
            mInstance.mBuff.Clear();
            mInstance.mBuff = null;
        }
        if (mInstance.mBuffDsc != null)
        {
            foreach (KeyValuePair<int, Dictionary<int, string>> kvp in mInstance.mBuffDsc)
            {
                kvp.Value.Clear();
            }
            mInstance.mBuffDsc.Clear();
            mInstance.mBuffDsc = null;
        }
        mInstance = null;
    }

    #endregion

    #region 配置
    private void ConfigInfo()
    {
        Dictionary<int, TableBase> tables = DataTableMgr.Instance.GetTableByName("role_star_up_attr");
        // With no table set the map stays empty, and every cost lookup falls back to 0.
        if (tables == null)
        {
            return;
        }
        foreach (KeyValuePair<int, TableBase> kvp in tables)
        {
            int id = kvp.Key;
            // Each entry is cast to RoleStarUpAttrTable, and an entry of another type throws
            // InvalidCastException. The level keys of table.data become the inner keys the cost
            // getters look up by star.
            RoleStarUpAttrTable table = (RoleStarUpAttrTable)kvp.Value;
            Dictionary<int, RoleStarUpAttrTable.stRoleStarUpAttrParam> parameters = table.data;
            Dictionary<int, ItemData[]> tmpTableParams = new Dictionary<int, ItemData[]>();

            foreach (KeyValuePair<int, RoleStarUpAttrTable.stRoleStarUpAttrParam> levelPair in parameters)
            {
                int lv = levelPair.Key;
                RoleStarUpAttrTable.stRoleStarUpAttrParam parameter = levelPair.Value;
                ItemData[] consumeList = parameter.ConsumeList;
                tmpTableParams.Add(lv, consumeList);
            }
            mStarUpCost.Add(id, tmpTableParams);
        }
    }

    /// <summary>
    /// Same walk as ConfigInfo, keeping each level's Buff array instead of its consume list.
    /// </summary>
    private void ConfigBuff()
    {
        Dictionary<int, TableBase> tables = DataTableMgr.Instance.GetTableByName("role_star_up_attr");
        if (tables == null)
        {
            return;
        }
        foreach (KeyValuePair<int, TableBase> kvp in tables)
        {
            int id = kvp.Key;
            RoleStarUpAttrTable table = (RoleStarUpAttrTable)kvp.Value;
            Dictionary<int, RoleStarUpAttrTable.stRoleStarUpAttrParam> parameters = table.data;
            Dictionary<int, int[]> tmpTableParams = new Dictionary<int, int[]>();

            foreach (KeyValuePair<int, RoleStarUpAttrTable.stRoleStarUpAttrParam> levelPair in parameters)
            {
                int lv = levelPair.Key;
                RoleStarUpAttrTable.stRoleStarUpAttrParam parameter = levelPair.Value;
                int[] BuffSkill = parameter.Buff;
                tmpTableParams.Add(lv, BuffSkill);
            }
            mBuff.Add(id, tmpTableParams);
        }
    }

    /// <summary>
    /// Same walk again, keeping each level's BuffDescription for GetBuffDsc and GetNoBuffDsc.
    /// </summary>
    private void ConfigBuffDsc()
    {
        Dictionary<int, TableBase> tables = DataTableMgr.Instance.GetTableByName("role_star_up_attr");
        if (tables == null)
        {
            return;
        }
        foreach (KeyValuePair<int, TableBase> kvp in tables)
        {
            int id = kvp.Key;
            RoleStarUpAttrTable table = (RoleStarUpAttrTable)kvp.Value;
            Dictionary<int, RoleStarUpAttrTable.stRoleStarUpAttrParam> parameters = table.data;
            Dictionary<int, string> tmpTableParams = new Dictionary<int, string>();

            foreach (KeyValuePair<int, RoleStarUpAttrTable.stRoleStarUpAttrParam> levelPair in parameters)
            {
                int lv = levelPair.Key;
                RoleStarUpAttrTable.stRoleStarUpAttrParam parameter = levelPair.Value;
                string str = parameter.BuffDescription;
                tmpTableParams.Add(lv, str);
            }
            mBuffDsc.Add(id, tmpTableParams);
        }
    }
    #endregion

    #region  保留数据
    private Dictionary<int, Dictionary<int, ItemData[]>> mStarUpCost;
    private Dictionary<int, Dictionary<int, int[]>> mBuff;
    private Dictionary<int, Dictionary<int, string>> mBuffDsc;
    private RoleStarUpAttrTable mAttrTbl;
    /// <summary>
    /// Hold the last string built by GetBuffDsc and GetNoBuffDsc; each call overwrites its own
    /// field.
    /// </summary>
    private string mStarBuffDec;
    private string mStarNoBuffDsc;
    private List<int> mStarBuff = new List<int>();
    #endregion

    #region 提供外部接口
    //获取信息
    public RoleStarUpAttrTable GetRoleStarUpAttrTbl(int id)
    {
        // Keeps only the most recently fetched table: the same id reuses it, a different id
        // replaces it, and a null result is fetched again on the next call.
        if (mAttrTbl == null || mAttrTbl.id != id)
        {
            mAttrTbl = DataTableMgr.Instance.GetRoleStarUpAttrTable(id);
        }
        return mAttrTbl;
    }
    //需要传入角色id,橙精id //不适用
    public float GetExtraAttr(int id, int star, int type)
    {
        // Type codes 1, 2, 3, 22 and 23 pick PowerExtra, AgilityExtra, MagicExtra, PhysiqueExtra
        // and PerceptionExtra. Any other code, or a star with no row, returns 0. The star is used
        // as given, without the increment the cost getters apply.
        RoleStarUpAttrTable attrTbl = GetRoleStarUpAttrTbl(id);
        if (attrTbl == null)
        {
            return 0;
        }
        float extraAtr = 0;
        RoleStarUpAttrTable.stRoleStarUpAttrParam temp;
        if (attrTbl.data.TryGetValue(star, out temp))
        {
            switch (type)
            {
                case 1:
                    extraAtr = temp.PowerExtra;
                    break;
                case 2:
                    extraAtr = temp.AgilityExtra;
                    break;
                case 3:
                    extraAtr = temp.MagicExtra;
                    break;
                case 22:
                    extraAtr = temp.PhysiqueExtra;
                    break;
                case 23:
                    extraAtr = temp.PerceptionExtra;
                    break;
            }
        }
        return extraAtr;
    }
    // 获取转生所需魂魄
    public int GetSoul(int fellowID, int star)
    {
        // Looks up the row for the next star, so star 4 reads key 5. Returns the Count of the
        // first SOUL-type entry, or 0 if the id, row or entry is missing.
        star++;
        Dictionary<int, ItemData[]> tmpTableParams;
        ItemData[] cost;
        if (mStarUpCost.TryGetValue(fellowID, out tmpTableParams))
        {
            if (tmpTableParams.TryGetValue(star, out cost))
            {
                for (int i = 0; i < cost.Length; i++)
                {
                    if (cost[i].Type == (int)EItemType.SOUL)
                    {
                        return cost[i].Count;
                    }
                }
            }
        }
        return 0;
    }
    // 获取转生所需金币（升星）
    public int GetStarUpGold(int fellowID, int star)
    {
        // Reads only the first non-SOUL entry of the next star's list. With star 17 the key is 18
        // and its count is returned; with star 18 the key is 19 and the result is 0.
        star++;
        Dictionary<int, ItemData[]> tmpTableParams;
        ItemData[] cost;
        if (mStarUpCost.TryGetValue(fellowID, out tmpTableParams))
        {
            if (tmpTableParams.TryGetValue(star, out cost))
            {
                for (int i = 0; i < cost.Length; i++)
                {
                    if (cost[i].Type != (int)EItemType.SOUL)
                    {
                        if (star < 19)
                            return cost[i].Count;
                        else
                            return 0;
                    }
                }
            }
        }
        return 0;
    }
    // 获取转生所需数量所需材料（突破）
    public int GetStarUpStone(int fellowID, int star)
    {
        // Mirror of GetStarUpGold on the same first non-SOUL entry: star 18 gives key 19 and
        // returns its count, while star 17 gives key 18 and returns 0.
        star++;
        Dictionary<int, ItemData[]> tmpTableParams;
        ItemData[] cost;
        if (mStarUpCost.TryGetValue(fellowID, out tmpTableParams))
        {
            if (tmpTableParams.TryGetValue(star, out cost))
            {
                for (int i = 0; i < cost.Length; i++)
                {
                    if (cost[i].Type != (int)EItemType.SOUL)
                    {
                        if (star >= 19)
                            return cost[i].Count;
                        else
                            return 0;
                    }
                }
            }
        }
        return 0;
    }

    // 根据伙伴表SkillQuality1参数返回buff
    public int[] GetBuff(int fellowID, int star)
    {
        // Uses star as given, with no increment, and returns null when either the id or that star
        // has no entry.
        if (mBuff.ContainsKey(fellowID))
        {
            if (mBuff[fellowID].ContainsKey(star))
            {
                return mBuff[fellowID][star];
            }
        }
        return null;
    }
    // 获取已经激活的描述
    public string GetBuffDsc(int fellowID, int star)
    {
        Dictionary<int, string> tmpTableParams;
        if (mBuffDsc.TryGetValue(fellowID, out tmpTableParams))
        {
            // Rebuilt on each call from stars 1 through star, skipping texts equal to the empty
            // string or a single space and joining the rest with Environment.NewLine. Star 20 with
            // texts at keys 19 and 20 gives two lines labelled Lv.1 and Lv.2. An unknown id
            // returns null; an id with no usable texts returns the empty string.
            mStarBuffDec = string.Empty;
            for (int i = 1; i <= star; i++)
            {
                string str;
                if (tmpTableParams.TryGetValue(i, out str))
                {
                    if (str != string.Empty && str != " ")
                    {
                        if (mStarBuffDec == string.Empty)
                        {
                            mStarBuffDec = string.Empty + mStarBuffDec + KeywordsMgr.T("MSG_REBIRTH") + " Lv." + (i - 18) + " to activate:" + str;
                        }
                        else
                        {
                            mStarBuffDec = mStarBuffDec + Environment.NewLine;
                            mStarBuffDec = mStarBuffDec + KeywordsMgr.T("MSG_REBIRTH") + " Lv." + (i - 18) + " to activate:" + str;
                        }
                    }
                }
            }
            return mStarBuffDec;
        }
        return null;
    }
    // 获取未激活的描述
    public string GetNoBuffDsc(int fellowID, int star)
    {
        Dictionary<int, string> tmpTableParams;
        if (mBuffDsc.TryGetValue(fellowID, out tmpTableParams))
        {
            mStarNoBuffDsc = string.Empty;
            // Lists the levels from star + 1 up to the id's max star, but only when that max is
            // above 18; otherwise the empty string comes back. Star 19 with max 22 covers keys 20
            // to 22, labelled Lv.2 to Lv.4.
            int maxStar = PlayerActorUtil.GetRoleMaxStar(fellowID);
            // 橙卡转生
            if (maxStar > 18)
            {
                for (int i = star + 1; i <= maxStar; i++)
                {
                    string str;
                    if (tmpTableParams.TryGetValue(i, out str))
                    {
                        if (str != string.Empty && str != " ")
                        {
                            if (mStarNoBuffDsc == string.Empty)
                            {
                                mStarNoBuffDsc = string.Empty + mStarNoBuffDsc + KeywordsMgr.T("MSG_REBIRTH") + " Lv." + (i - 18) + " to activate:" + str;
                            }
                            else
                            {
                                mStarNoBuffDsc = mStarNoBuffDsc +  Environment.NewLine;
                                mStarNoBuffDsc = mStarNoBuffDsc + KeywordsMgr.T("MSG_REBIRTH") + " Lv." + (i - 18) + " to activate:" + str;
                            }
                        }
                    }
                }
            }
            return mStarNoBuffDsc;
        }
        return null;
    }

    #endregion
}
