/*
 * Holds per row a map from day number to a list of rank brackets, each pairing a list of rank
 * bounds with an array of ItemData rewards. Serialize writes the id and a variant day count; for
 * each day it writes the day number and a variant bracket count, and for each bracket a variant
 * bound count, the bounds and the items through ItemData.SerializeArray. Deserialize reads the
 * same nesting in the same order. Converter builds the map from a dictionary of id to dictionaries
 * of day number to bracket lists. The lookup methods do not touch RechargeRewardMap directly; they
 * get their list from DataTableMgr.Instance.GetRankRewards for an act id and day number.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class RechargeRankRewardTable : TableBase
{
    /// <summary>
    /// A value type: list elements come back as copies, but RankRange and Items remain shared
    /// references, so clearing the list or disposing items through a copy affects the stored data.
    /// </summary>
    public struct stRechargeRankRewardParam
    {
        public List<int> RankRange
        {
            get; set;
        }

        public ItemData[] Items
        {
            get; set;
        }

        public void Dispose()
        {
            if(RankRange != null)
            {
                RankRange.Clear();
                RankRange = null;
            }

            if(Items != null)
            {
                for (int i = 0; i < Items.Length; i++)
                {
                    Items[i].Dispose();
                }
                Items = null;
            }
        }
    }

    public Dictionary<int, List<stRechargeRankRewardParam>> RechargeRewardMap
    {
        get; private set;
    }

    /// <summary>
    /// Returns the whole reward array for bracket idx, or null when the lookup yields no list or
    /// idx is past its end.
    /// </summary>
    public ItemData[] GetRewardByIndex(int actID, int dayNum, int idx)
    {
        List<stRechargeRankRewardParam> paramList = DataTableMgr.Instance.GetRankRewards(actID, dayNum);
        if(paramList != null && idx < paramList.Count)
        {
            return paramList[idx].Items;
        }
        return null;
    }

    /// <summary>
    /// jdx goes straight to the array, so it must be below the bracket's item count or
    /// IndexOutOfRangeException is thrown; GetRewardLengthByIndex gives that count.
    /// </summary>
    public ItemData GetRewardByDoubleIndex(int actID, int dayNum, int idx, int jdx)
    {
        List<stRechargeRankRewardParam> paramList = DataTableMgr.Instance.GetRankRewards(actID, dayNum);
        if (paramList != null && idx < paramList.Count)
        {
            return paramList[idx].Items[jdx];
        }

        return null;
    }

    /// <summary>
    /// Returns -1 when there is no list for the act and day or idx is past its end, e.g. with two
    /// brackets an idx of 2 gives -1.
    /// </summary>
    public int GetRewardLengthByIndex(int actID, int dayNum, int idx)
    {
        List<stRechargeRankRewardParam> paramList = DataTableMgr.Instance.GetRankRewards(actID, dayNum);
        if (paramList != null && idx < paramList.Count)
        {
            return paramList[idx].Items.Length;
        }

        return -1;
    }

    /// <summary>
    /// As in GetRewardByDoubleIndex, jdx must fall inside the bracket's RankRange or the list
    /// indexer throws ArgumentOutOfRangeException.
    /// </summary>
    public int GetRankRangeByDoubleIndex(int actID, int dayNum, int idx, int jdx)
    {
        List<stRechargeRankRewardParam> paramList = DataTableMgr.Instance.GetRankRewards(actID, dayNum);
        if (paramList != null && idx < paramList.Count)
        {
            return paramList[idx].RankRange[jdx];
        }
        return -1;
    }

    /// <summary>
    /// Gives the bracket count for the act and day, which bounds idx for the other getters, or -1
    /// when no list is found.
    /// </summary>
    public int GetLengthByIndex(int actID, int dayNum)
    {
        List<stRechargeRankRewardParam> paramList = DataTableMgr.Instance.GetRankRewards(actID, dayNum);
        if (paramList != null)
        {
            return paramList.Count;
        }

        return -1;
    }

    /// <summary>
    /// Empties the map but keeps the map object, so later reads of it see no days.
    /// </summary>
    public override void Dispose()
    {
        RechargeRewardMap.Clear();
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;

        // 序列化ID
        this.WriteInteger(id);

        int dataLen = RechargeRewardMap == null ? 0 : RechargeRewardMap.Count;
        TableBase.WriteVariant(ref this.stream, dataLen);

        foreach(var pair in RechargeRewardMap)
        {
            this.WriteInteger(pair.Key);

            int listLen = pair.Value.Count;
            TableBase.WriteVariant(ref this.stream, listLen);

            for (int i = 0; i < listLen; i++)
            {
                stRechargeRankRewardParam param = pair.Value[i];
                int rankRangeLen = param.RankRange == null ? 0 : param.RankRange.Count;
                TableBase.WriteVariant(ref stream, rankRangeLen);

                for (int j = 0; j < rankRangeLen; j++)
                {
                    int range = param.RankRange[j];
                    TableBase.WriteInteger(ref stream, range);
                }

                ItemData.SerializeArray(ref stream, param.Items);
            }
        }
    }

    public override void Deserialize(Stream stream)
    {
        // 反序列化ID
        this.id = TableBase.ReadInteger(stream);
        // A new map replaces any earlier one on every read, so a reused instance never keeps old
        // days.
        RechargeRewardMap = new Dictionary<int, List<stRechargeRankRewardParam>>();

        int mapCount = TableBase.ReadVariant(stream);
        if (mapCount > 0)
        {
            for (int i = 0; i < mapCount; i++)
            {
                int dayNum = TableBase.ReadInteger(stream);
                List<stRechargeRankRewardParam> rankRewardList = new List<stRechargeRankRewardParam>();

                int rankRewardListLen = TableBase.ReadVariant(stream);

                for (int j = 0; j < rankRewardListLen; j++)
                {
                    stRechargeRankRewardParam param = new stRechargeRankRewardParam();

                    // 反序列化RankRange
                    int pointRangeLen = TableBase.ReadVariant(stream);
                    param.RankRange = new List<int>(pointRangeLen);

                    for (int k = 0; k < pointRangeLen; k++)
                    {
                        int range = 0;
                        range = TableBase.ReadInteger(stream);
                        param.RankRange.Add(range);
                    }

                    // reward 
                    param.Items = ItemData.DeserializeArray(stream);

                    rankRewardList.Add(param);
                }

                // A day number repeated within one row makes Add throw, and Parser lets that stop
                // the whole load.
                RechargeRewardMap.Add(dayNum, rankRewardList);
            }
        }
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = TableBase.ReadVariant(stream);
        Dictionary<int, TableBase> datas = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            RechargeRankRewardTable data = new RechargeRankRewardTable();
            data.Deserialize(stream);
            datas.Add(data.id, data);
        }
        return datas;
    }

    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<object, object> allData = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> datas = new Dictionary<int, TableBase>(allData.Count);
        foreach (var pair in allData)
        {
            int tableID = (int)pair.Key;
            Dictionary<object, object> serverData = (Dictionary<object, object>)pair.Value;
            
            try
            {
                RechargeRankRewardTable data = new RechargeRankRewardTable();

                // 解析ID
                data.id = tableID;

                // 解析data
                if (data.RechargeRewardMap == null)
                {
                    data.RechargeRewardMap = new Dictionary<int, List<stRechargeRankRewardParam>>();
                }
                else
                {
                    data.RechargeRewardMap.Clear();
                }

                foreach(var serverRewardPair in serverData)
                {
                    int dayNum = (int)serverRewardPair.Key;
                    // A value that is not a list becomes null through as and its Count then
                    // throws, dropping the row through the catch; the same happens for a bracket
                    // that is not a dictionary or lacks rank_range or reward.
                    List<object> rankRewardList = serverRewardPair.Value as List<object>;
                    List<stRechargeRankRewardParam> tempList = new List<stRechargeRankRewardParam>();

                    for (int i = 0; i < rankRewardList.Count; i++)
                    {
                        Dictionary<object, object> allServerArrayData = rankRewardList[i] as Dictionary<object, object>;

                        stRechargeRankRewardParam perServerArrayData = new stRechargeRankRewardParam();

                        // 解析RankRange
                        List<object> rankRange = (List<object>)allServerArrayData["rank_range"];
                        perServerArrayData.RankRange = new List<int>(rankRange.Count);
                        for (int j = 0; j < rankRange.Count; j++)
                        {
                            int param = (int)rankRange[j];
                            perServerArrayData.RankRange.Add(param);
                        }

                        // 解析reward
                        List<object> rewards = (List<object>)allServerArrayData["reward"];
                        perServerArrayData.Items = new ItemData[rewards.Count];
                        for (int j = 0; j < rewards.Count; j++)
                        {
                            ItemData param = new ItemData();
                            // ItemData.Parse fills each reward from its raw entry, and the array
                            // keeps the order of the reward list.
                            param.Parse(rewards[j]);
                            perServerArrayData.Items[j] = param;
                        }

                        // 把解析数据加到列表中去
                        tempList.Add(perServerArrayData);
                    }

                    data.RechargeRewardMap.Add(dayNum, tempList);
                }
                
                // Reached only when every day and bracket has parsed, so a row is either added
                // whole or not at all.
                datas.Add(tableID, data);

            }
            catch (Exception exp)
            {
                Log.e("解析 RechargeRankRewardTable 表格失败：{0}, {1}", tableID, exp.StackTrace);
            }
        }

        return datas;
    }
}
