/*
 * Reads, for one fellow mark, character type and current quality, what the next quality step costs
 * and what the current quality grants. The materials and money cost come from the row for quality
 * + 1. The stat bonuses and level limit come from the row for quality itself. Any exception while
 * reading is caught and logged, and fields already set are kept.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RoleQualityUpData
{
    private List<VirtualItem> mMaterials;
    private ItemData mMoneyCost;
    private int mLevelLimit;
    private int mAgility;
    private int mMagic;
    private int mPower;
    private int mPhysique;
    private int mPerception;

    private bool mbDisposed = false;

    public RoleQualityUpData(int mark, int charactertype, int quality)
    {
        try
        {
            // The list is created before any lookup, so Materials returns an empty list rather
            // than null when rows are missing.
            mMaterials = new List<VirtualItem>();

            FellowQualityLevelTable levelItem = DataTableMgr.Instance.GetFellowQualityLevelTable(mark);
            if (levelItem != null)
            {
                Dictionary<int, FellowQualityLevelTable.stFellowQualityLevelItem> dicContent;
                if (levelItem.data != null && levelItem.data.TryGetValue(charactertype, out dicContent))
                {
                    FellowQualityLevelTable.stFellowQualityLevelItem content;
                    // Costs come from the next quality's row, so quality 3 reads row 4. With no
                    // such row, materials stay empty and MoneyCost stays null.
                    if (dicContent.TryGetValue(quality + 1, out content))
                    {
                        for (int i = 0; i < content.MaterialCost.Count; i++)
                        {
                            List<int> cost = content.MaterialCost[i];
                            // Each entry is read as [item id, count]; null or empty entries are
                            // skipped.
                            if (cost != null && cost.Count > 0)
                            {
                                VirtualItem vitem = (VirtualItem.Creator(cost[0]));
                                vitem.Count = cost[1];
                                mMaterials.Add(vitem);
                            }
                        }

                        // The `as` cast yields null if MoneyCost is not an ItemData.
                        mMoneyCost = content.MoneyCost as ItemData;
                    }

                    // Stat bonuses and the level limit come from the current quality's row, not
                    // the next one.
                    if (dicContent.TryGetValue(quality, out content))
                    {
                        mAgility = content.Agility;
                        mMagic = content.Magic;
                        mPower = content.Power;
                        mPhysique = content.Physique;
                        mPerception = content.Perception;
                        mLevelLimit = content.NeedLevel;

                        // The player's fight power is flagged for recompute only in play mode and
                        // only when a local player exists.
                        if (UnityEngine.Application.isPlaying && GameMgr.Instance.LocalPlayerInfo != null)
                        {
                            GameMgr.Instance.LocalPlayerInfo.FightPowerDirty = true;
                        }
                    }
                    else
                    {
                        // With no row for the current quality, every bonus and the level limit are
                        // zeroed.
                        mAgility = 0;
                        mPower = 0;
                        mMagic = 0;
                        mPhysique = 0;
                        mPerception = 0;
                        mLevelLimit = 0;
                    }
                }
            }
        }
        catch (Exception e)
        {
            // Logs the mark, type and quality together with the exception. The object stays usable
            // with whatever fields were already filled.
            Log.SE("RoleQualityUpData({0} {1}{2}) error: {3} {4}", mark.ToString(), charactertype.ToString(), quality.ToString(), e.StackTrace, e.Message);
        }
    }

    public ItemData MoneyCost => mMoneyCost;

    public int LevelLimit => mLevelLimit;

    public int Agility => mAgility;

    public int Magic => mMagic;

    public int Power => mPower;

    public int Physique => mPhysique;

    public int Perception => mPerception;

    public List<VirtualItem> Materials
    {
        get
        {
            return mMaterials;
        }
    }

    public void Dispose()
    {
        if (mbDisposed)
        {
            return;
        }

        // Each material item is disposed before the list is cleared and dropped, and null slots
        // are skipped.
        if (mMaterials != null)
        {
            for (int i = 0; i < mMaterials.Count; ++i)
            {
                if (mMaterials[i] != null)
                {
                    mMaterials[i].Dispose();
                    mMaterials[i] = null;
                }
            }
            mMaterials.Clear();
            mMaterials = null;
        }

        mMoneyCost = null;

        mbDisposed = true;
    }
}
