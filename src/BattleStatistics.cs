/*
 * Collects per-fighter statistics for one LogicBattle and creates a FighterStatistics entry the
 * first time a fighter is looked up. One static slot keeps the last saved instance. Saving a new
 * one disposes the previous one, which clears its dictionary and drops its battle reference.
 * DungeonType is copied at construction, so it stays readable after Dispose.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 战斗统计
/// </summary>
public class BattleStatistics
{
    #region 上场统计信息
    /// <summary>
    /// The slot owns what it holds: replacing or clearing it disposes the held instance.
    /// </summary>
    static BattleStatistics mLastSaveStatistics = null;
    #endregion

    LogicBattle mBattle;
    private Dictionary<Fighter, FighterStatistics> fighterStatistics;
    /// <summary>
    /// 战斗副本类型（PVE、竞技场、团本）
    /// </summary>
    public int DungeonType { private set; get; }

    public BattleStatistics(LogicBattle battle)
    {
        mBattle = battle;
        DungeonType = mBattle.DungeonType;
    }

    public static void SaveLastStatistics(BattleStatistics stat)
    {
        // Saving the instance that is already stored disposes it first, so it stays stored but
        // emptied.
        ClearLastSaveStatistics();
        mLastSaveStatistics = stat;
    }

    public static void ClearLastSaveStatistics()
    {
        if (mLastSaveStatistics != null)
        {
            mLastSaveStatistics.Dispose();
        }

        mLastSaveStatistics = null;
    }

    public static BattleStatistics LastSaveStatistics
    {
        get { return mLastSaveStatistics; }
    }

    /// <summary>
    /// 清空战斗统计数据
    /// </summary>
    public void Reset()
    {
        // Unlike Dispose, this keeps the battle reference; the next lookup rebuilds the
        // dictionary.
        if (null != fighterStatistics)
        {
            fighterStatistics.Clear();
            fighterStatistics = null;
        }
    }

    /// <summary>
    /// 释放战斗统计数据
    /// </summary>
    public void Dispose()
    {
        if (null != fighterStatistics)
        {
            fighterStatistics.Clear();
            fighterStatistics = null;
        }

        mBattle = null;
    }

    public FighterStatistics GetFighterStatistics(Fighter fighter)
    {
        if (null == fighterStatistics)
        {
            fighterStatistics = new Dictionary<Fighter, FighterStatistics>();
        }

        // Each fighter maps to one entry, so repeated calls return the same object and add into
        // it.
        if (!fighterStatistics.ContainsKey(fighter))
        {
            fighterStatistics.Add(fighter, new FighterStatistics(fighter));
        }

        return fighterStatistics[fighter];
    }

    public ICollection<FighterStatistics> GetAllFighterStatistics()
    {
        // Returns an empty collection when no fighter has been looked up since creation or Reset.
        return null == fighterStatistics ? new FighterStatistics[0] : fighterStatistics.Values;
    }
}
