/*
 * Holds, per id, an ordered list of rank-reward entries for the consumption wheel ranking, each
 * pairing the integers from the source's rank field with a reward array. Getters address an entry
 * by list position, then by a second index into one of its lists. Parser reads count-prefixed
 * records through Deserialize, and Converter builds the same list from decoded data. Serialize
 * writes the layout Deserialize expects: id, entry count, then per entry a rank count, the rank
 * integers and the reward array.
 */
using System.IO;
using System.Collections.Generic;
using System;

/// <summary>
/// 消费转盘--排行榜
/// </summary>
public class NewTurnTableRankRewardTable : TableBase
{
    public NewTurnTableRankRewardTable()
    {
    }

    /// <summary>
    /// A public struct, so items read from RechargeRewardList are copies and assigning their
    /// properties does not update the list; the referenced List and ItemData objects are shared.
    /// </summary>
    public struct stNewTurnTableRankRewardParam
    {
        public List<int> RankRange { get; set; }

        public ItemData[] Items { get; set; }

        public void Dispose()
        {
            if (null != RankRange)
            {
                RankRange.Clear();
                RankRange = null;
            }

            if (null != Items)
            {
                for (int i = 0; i < Items.Length; ++i)
                {
                    Items[i].Dispose();
                }
                Items = null;
            }
        }
    }
    
    public List<stNewTurnTableRankRewardParam> RechargeRewardList { get; private set; }
    
    /// <summary>
    /// Lookup is by position: idx must be non-negative, since only the upper bound is checked, and
    /// an idx at or past Count returns null.
    /// </summary>
    public ItemData[] GetRewardByIndex(int idx)
    {
        if (idx < RechargeRewardList.Count)
            return RechargeRewardList[idx].Items;
        return null;
    }

    public ItemData GetRewardByDoubleIndex(int idx, int jdx)
    {
        // jdx indexes the entry's reward array and throws if out of range.
        if (idx < RechargeRewardList.Count)
            return RechargeRewardList[idx].Items[jdx];
        return null;
    }

    public int GetRewardLengthByIndex(int idx)
    {
        if (idx < RechargeRewardList.Count)
            return RechargeRewardList[idx].Items.Length;
        // -1 marks an idx past the end.
        return -1;
    }

    public int GetRankRangeByDoubleIndex(int idx, int jdx)
    {
        // jdx indexes the entry's RankRange list; with source rank [1, 3], jdx 0 returns 1 and jdx
        // 1 returns 3.
        if (idx < RechargeRewardList.Count)
            return RechargeRewardList[idx].RankRange[jdx];
        return -1;
    }

    public int GetLengthByIndex(int idx)
    {
        return RechargeRewardList.Count;
    }

    public override void Dispose()
    {
        if (null != RechargeRewardList)
        {
            // Disposes through each struct copy, which clears the shared RankRange lists and
            // disposes the shared items; the list is then emptied and released.
            for (int i = 0; i < RechargeRewardList.Count; ++i)
            {
                RechargeRewardList[i].Dispose();
            }
            RechargeRewardList.Clear();
            RechargeRewardList = null;
        }
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(id);

        // A null list is written as a zero count, which Deserialize reads through its count <= 0
        // branch.
        int count = null == RechargeRewardList ? 0 : RechargeRewardList.Count;
        WriteVariant(ref this.stream, count);
        for (int i = 0; i < count; ++i)
        {
            stNewTurnTableRankRewardParam reward = RechargeRewardList[i];
            int rangeCount = null == reward.RankRange ? 0 : reward.RankRange.Count;
            // A null RankRange is written with count 0 and comes back as an empty list.
            WriteVariant(ref stream, rangeCount);
            for (int j = 0; j < rangeCount; ++j)
            {
                int item = reward.RankRange[j];
                WriteInteger(ref stream, item);
            }

            ItemData.SerializeArray(ref stream, reward.Items);
        }
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);

        int count = ReadVariant(stream);
        // A positive count always gets a fresh list, and a zero count reuses and clears any
        // existing one, so the property is non-null after either branch.
        if (count > 0)
        {
            RechargeRewardList = new List<stNewTurnTableRankRewardParam>(count);
            for (int i = 0; i < count; ++i)
            {
                stNewTurnTableRankRewardParam reward = new stNewTurnTableRankRewardParam();

                int rankRangeCount = ReadVariant(stream);
                reward.RankRange = new List<int>(rankRangeCount);
                for (int j = 0; j < rankRangeCount; ++j)
                {
                    int item = 0;
                    item = ReadInteger(stream);
                    reward.RankRange.Add(item);
                }

                reward.Items = ItemData.DeserializeArray(stream);

                RechargeRewardList.Add(reward);
            }
        }
        else
        {
            if (null == RechargeRewardList)
                RechargeRewardList = new List<stNewTurnTableRankRewardParam>();
            else
                RechargeRewardList.Clear();
        }
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> container = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            NewTurnTableRankRewardTable cell = new NewTurnTableRankRewardTable();
            cell.Deserialize(stream);
            container.Add(cell.id, cell);
        }
        return container;
    }

    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }
        
        Dictionary<object, object> dataMap = jsonData as Dictionary<object, object>;
        Dictionary<int, TableBase> container = new Dictionary<int, TableBase>(dataMap.Count);

        foreach (var pair in dataMap)
        {
            // Each id maps to a list rather than a dictionary; each element must hold rank and
            // reward lists, and the rank values must be boxed ints.
            int id = (int)pair.Key;
            List<object> attributes = pair.Value as List<object>;

            try
            {
                NewTurnTableRankRewardTable cell = new NewTurnTableRankRewardTable();
                cell.id = id;

                if (null == cell.RechargeRewardList)
                {
                    cell.RechargeRewardList = new List<stNewTurnTableRankRewardParam>(attributes.Count);
                }
                else
                {
                    cell.RechargeRewardList.Clear();
                }
                for (int i = 0; i < attributes.Count; ++i)
                {
                    Dictionary<object, object> sValueDic = attributes[i] as Dictionary<object, object>;
                    stNewTurnTableRankRewardParam tmpBean = new stNewTurnTableRankRewardParam();
                    var rankList = sValueDic["rank"] as List<object>;
                    tmpBean.RankRange = new List<int>(rankList.Count);
                    for (int j = 0; j < rankList.Count; ++j)
                    {
                        tmpBean.RankRange.Add((int)rankList[j]);
                    }
                    var rewardList = sValueDic["reward"] as List<object>;
                    tmpBean.Items = new ItemData[rewardList.Count];
                    for (int j = 0; j < rewardList.Count; ++j)
                    {
                        ItemData item = new ItemData();
                        item.Parse(rewardList[j]);
                        tmpBean.Items[j] = item;
                    }
                    cell.RechargeRewardList.Add(tmpBean);
                }

                // Added only after every entry parses, so one bad entry drops the whole id, which
                // the catch logs.
                container.Add(id, cell);
            }
            catch (Exception e)
            {
                Log.e("解析 RechargeRankRewardTable 表格失败：{0}, {1}", id, e.StackTrace);
            }
        }
        return container;
    }
}
