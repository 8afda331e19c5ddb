/*
 * Builds random player, guild and arena NPC names from config tables. Each name joins NameList[0]
 * of one randomly picked row with NameList[1] of another, and a fixed fallback string is returned
 * when the table is missing. Icon and frame ids come from fixed ranges, and GetArenaTopTenName
 * builds a fixed name from a rank's row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RandNameData
{
    private const int MinIconNumber = 101;
    private const int MaxIconNumber = 105;
    private const int MinFrameNumber = 101;
    private const int MaxFrameNumber = 105;
    
    public static string GetRandName()
    {
        Dictionary<int, TableBase> RandTableBase = DataTableMgr.Instance.GetTableByName("rand_name");

        if (RandTableBase == null)
        {
            return "随机名字";
        }

        // Unity's integer Random.Range excludes its maximum, so with 10 rows this picks ids 0 to
        // 8. The picked id is then used as the row key passed to GetRandNameTable.
        int id = UnityEngine.Random.Range(0, RandTableBase.Count - 1);

        RandNameTable firstRand = DataTableMgr.Instance.GetRandNameTable(id);

        id = UnityEngine.Random.Range(0, RandTableBase.Count - 1);
        RandNameTable lastRand = DataTableMgr.Instance.GetRandNameTable(id);

        // Both parts can come from the same row when the two draws match.
        string randName = (firstRand.NameList)[0] + (lastRand.NameList)[1];

        return randName;
    }

    [NoToLua]
    public static int GetRandIcon()
    {
        // Because the maximum is exclusive, this yields 101 to 104 and never 105; GetRandFrame
        // works the same way.
        return UnityEngine.Random.Range(MinIconNumber, MaxIconNumber);
    }

    [NoToLua]
    public static int GetRandFrame()
    {
        return UnityEngine.Random.Range(MinFrameNumber, MaxFrameNumber);
    }

    [NoToLua]
    public static string GetRandGuildName()
    {
        Dictionary<int, TableBase> AllianceRandTableBase = DataTableMgr.Instance.GetTableByName("rand_alliance_name");

        if (AllianceRandTableBase == null)
        {
            return "随机工会";
        }

        int id = UnityEngine.Random.Range(0, AllianceRandTableBase.Count - 1);

        RandAllianceNameTable firstRand = DataTableMgr.Instance.GetRandAlliNameTable(id);

        id = UnityEngine.Random.Range(0, AllianceRandTableBase.Count - 1);
        RandAllianceNameTable lastRand = DataTableMgr.Instance.GetRandAlliNameTable(id);

        // Adding string.Empty changes nothing, so the two parts are joined directly.
        string randName = (firstRand.NameList)[0] + string.Empty + (lastRand.NameList)[1];

        return randName;
    }

    [NoToLua]
    public static string GetRandArenaNpcName()
    {
        Dictionary<int, TableBase> RankRandTableBase = DataTableMgr.Instance.GetTableByName("rank_rand_name");

        if (RankRandTableBase == null)
        {
            return "随机";
        }

        int id = UnityEngine.Random.Range(0, RankRandTableBase.Count - 1);

        RankRandNameTable firstRand = DataTableMgr.Instance.GetRankRandNameTable(id);

        id = UnityEngine.Random.Range(0, RankRandTableBase.Count - 1);
        RankRandNameTable lastRand = DataTableMgr.Instance.GetRankRandNameTable(id);

        string randName = (firstRand.NameList)[0] + string.Empty + (lastRand.NameList)[1];

        return randName;
    }

    [NoToLua]
    public static string GetArenaTopTenName(int rank)
    {
        int id = rank;

        // Both lookups use the rank as the row id, so the name is NameList[0] plus NameList[1] of
        // that single row, and rank 3 always gives the same name.
        RankRandNameTable firstRand = DataTableMgr.Instance.GetRankRandNameTable(id);

        id = rank;
        RankRandNameTable lastRand = DataTableMgr.Instance.GetRankRandNameTable(id);

        string randName = (firstRand.NameList)[0] + string.Empty + (lastRand.NameList)[1];

        return randName;
    }
}
