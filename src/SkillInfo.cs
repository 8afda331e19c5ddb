/*
 * Looks up the materials a skill level-up needs and checks them against the local player's
 * holdings. Materials come from the SkillUpTable for a mark, nested by skill sequence and then
 * level; a missing table, sequence or level gives an empty list. IsMaterialEnoughForSkillUp walks
 * that list and compares base currencies with the player's base money and other items with
 * inventory quantities. It stops at the first shortfall. Access goes through the lazily created
 * Instance, and Dispose drops it so the next access builds a fresh one.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillInfo
{
    private static SkillInfo mInstance;
    public SkillInfo()
    {
        mSkillInfo = new Dictionary<int, Dictionary<int, List<VirtualItem>>>();
    }
    public static SkillInfo Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new SkillInfo();
            }
            return mInstance;
        }
    }
    /// <summary>
    /// Clears and nulls the dictionary before dropping the instance; a later Instance access runs
    /// the constructor again.
    /// </summary>
    public static void Dispose()
    {
        if (mInstance != null)
        {
            mInstance.mSkillInfo.Clear();
            mInstance.mSkillInfo = null;
            mInstance = null;
        }
    }
    // 技能升级相关信息
    private Dictionary<int, Dictionary<int, List<VirtualItem>>> mSkillInfo;
    // 技能教学配置信息
    public static List<int[]> SkillSeq;

    // 提示信息，当前升级材料不足信息提示
    public string MeterialNotEnoughDes;

    /// <summary>
    /// Adds one to seq and level before lookup, then clamps seq between active_skill1 and
    /// fellow_leastskill and level to at least 1; level -3 becomes -2 and then 1. Each consume
    /// entry becomes a VirtualItem built from its ID, Type and Count.
    /// </summary>
    private List<VirtualItem> ConfigMaterial(int mark, int level, int skillSeq)
    {
        skillSeq++;
        level++;
        if (skillSeq < (int)ItemConstDefine.skill_type.active_skill1)
        {
            skillSeq = (int)ItemConstDefine.skill_type.active_skill1;
        }
        if (skillSeq > (int)ItemConstDefine.skill_type.fellow_leastskill)
        {
            skillSeq = (int)ItemConstDefine.skill_type.fellow_leastskill;
        }
        if (level < 1)
            level = 1;
        List<VirtualItem> VIs = new List<VirtualItem>();
        // 读表
        SkillUpTable table = DataTableMgr.Instance.GetSkillUpTable(mark);
        if (null != table)
        {
            Dictionary<int, SkillUpTable.stSkillUpTableItem> lvData = null;
            if (table.data.TryGetValue(skillSeq, out lvData))
            {
                SkillUpTable.stSkillUpTableItem tblItem;
                if (lvData.TryGetValue(level, out tblItem))
                {
                    foreach (ItemData data in tblItem.ConsumeItem)
                    {
                        VirtualItem VI = VirtualItem.Creator(data.ID, data.Type, data.Count);
                        VIs.Add(VI);
                    }
                }
            }
        }
        return VIs;
    }

    public static int[] SkillLvPlus = new int[4];
    /// <summary>
    /// Unlike ConfigMaterial, this uses skillSeq and level as the table keys unchanged, with no
    /// offset or clamping, and adds each entry through Copy().
    /// </summary>
    public List<ItemData> GetSkillUpMaterials(int mark, int level, int skillSeq)
    {
        List<ItemData> VIs = new List<ItemData>();

        // 读表
        SkillUpTable table = DataTableMgr.Instance.GetSkillUpTable(mark);
        if (null != table)
        {
            Dictionary<int, SkillUpTable.stSkillUpTableItem> lvData = null;
            if (table.data.TryGetValue(skillSeq, out lvData))
            {
                SkillUpTable.stSkillUpTableItem tblItem;
                if (lvData.TryGetValue(level, out tblItem))
                {
                    foreach (ItemData data in tblItem.ConsumeItem)
                    {
                        VIs.Add(data.Copy());
                    }
                }
            }
        }
        return VIs;
    }
    // 判断材料是否足够（技能材料）
    public bool IsMaterialEnoughForSkillUp(int mark, int level, int seq, bool showTips = false)
    {
        // An empty list, from a missing table, sequence or level, skips the loop and returns true.
        List<ItemData> VIs = GetSkillUpMaterials(mark, level, seq);
        for (int i = 0; i < VIs.Count; i++)
        {
            ItemData VI = VIs[i];
            if (VI.Type == (int)EItemType.BASE)
            {
                if (GameMgr.Instance.LocalPlayerInfo.GetBaseMoney(VI.ID) < VI.Count)
                {
                    // Only gold opens a dialog for a base-currency shortfall. Any other base
                    // currency, or showTips false, sets MeterialNotEnoughDes from the
                    // SOMETHING_NOT_ENOUGH keyword and the item's name.
                    if (showTips && VI.ID == (int)EItemID.GOLD)
                    {
                        MeterialNotEnoughDes = "";
                        UITipsMgr.Instance.ShowBuyGoldDlg(true);
                    }
                    else
                    {
                        VirtualItem meterial = VirtualItem.Creator(VI.ID);
                        MeterialNotEnoughDes = string.Format(KeywordsMgr.T("SOMETHING_NOT_ENOUGH"), meterial.Name);
                    }
                    return false;
                }
            }
            else
            {
                if (GameMgr.Instance.LocalPlayerInfo.Inventory.GetItemQuantity(VI.ID) < VI.Count)
                {
                    // For items, showTips opens the find-path dialog with the item ID and required
                    // count and clears MeterialNotEnoughDes. On success the field is not written
                    // and keeps what an earlier failing call left.
                    if (showTips)
                    {
                        MeterialNotEnoughDes = "";
                        UITipsMgr.Instance.ShowFindPathDlg(VI.ID, VI.Count, true);
                    }
                    else
                    {
                        VirtualItem meterial = VirtualItem.Creator(VI.ID);
                        MeterialNotEnoughDes = string.Format(KeywordsMgr.T("SOMETHING_NOT_ENOUGH"), meterial.Name);
                    }
                    return false;
                }
            }
        }
        return true;
    }
}
