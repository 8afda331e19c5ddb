/*
 * Holds, per id, a list of time-node rewards and moves it between a JSON-style dictionary read by
 * Converter, a binary stream written by Serialize, and the same stream read back by Parser through
 * Deserialize. Each row's binary form is its id, a variant-encoded count, then a time node integer
 * and an item array for each reward, so Serialize and Deserialize must keep one field order. The
 * index getters read the list filled by either path.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Time-node rewards of a magic clash scene ("global_res_achievement_reward").
/// </summary>
public class MagicClashRewardsTable : TableBase
{
    /// <summary>
    /// The reward for finishing within a time node, in milliseconds.
    /// </summary>
    public struct stTimeNodeReward
    {
        public int TimeNode;
        public ItemData[] Reward;

        /// <summary>
        /// A null Reward is written as an empty array, so after a round trip Reward is empty rather
        /// than null.
        /// </summary>
        public void Serialize(ref Stream stream)
        {
            TableBase.WriteInteger(ref stream, TimeNode);
            ItemData.SerializeArray(ref stream, Reward ?? new ItemData[0]);
        }

        public void Deserialize(Stream stream)
        {
            TimeNode = TableBase.ReadInteger(stream);
            Reward = ItemData.DeserializeArray(stream);
        }

        public static stTimeNodeReward Parse(Dictionary<object, object> jsonObj)
        {
            stTimeNodeReward row = new stTimeNodeReward();
            row.TimeNode = (int)jsonObj["TimeNode"];
            row.Reward = ItemData.ParseArray(jsonObj["Reward"]);
            return row;
        }
    }

    public List<stTimeNodeReward> Rewards { get; private set; }

    /// <summary>
    /// Returns 0 when the list is null, as after Dispose; the index getters below have no such
    /// guard and throw on a null list or an index outside 0 to count minus 1.
    /// </summary>
    public int GetRewardNum()
    {
        return Rewards == null ? 0 : Rewards.Count;
    }

    public int GetTimeNodeByIndex(int index)
    {
        return Rewards[index].TimeNode;
    }

    public ItemData[] GetRewardByIndex(int index)
    {
        return Rewards[index].Reward;
    }

    public override void Dispose()
    {
        Rewards = null;
    }

    /// <summary>
    /// Writes the id, then the columns in the order Deserialize reads them.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(ref stream, id);
        // A null list is written as a count of 0 and reads back as an empty list. Example: two
        // rewards give the id, the count 2, then two pairs of time node and item array.
        int RewardsCount = Rewards == null ? 0 : Rewards.Count;
        WriteVariant(ref stream, RewardsCount);
        for (int i = 0; i < RewardsCount; ++i)
            Rewards[i].Serialize(ref stream);
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        int RewardsCount = ReadVariant(stream);
        Rewards = new List<stTimeNodeReward>(RewardsCount);
        for (int i = 0; i < RewardsCount; ++i)
        {
            stTimeNodeReward item = new stTimeNodeReward();
            item.Deserialize(stream);
            Rewards.Add(item);
        }
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // The stream holds the row count followed by the rows back to back; a duplicate id makes
        // Dictionary.Add throw, and nothing here catches it.
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            MagicClashRewardsTable table = new MagicClashRewardsTable();
            table.Deserialize(stream);
            result.Add(table.id, table);
        }
        return result;
    }

    /// <summary>
    /// Each row of the source is the Rewards collection itself. A malformed row is logged and
    /// skipped.
    /// </summary>
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        // A null input gives null, not an empty dictionary.
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<object, object> table = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(table.Count);
        foreach (KeyValuePair<object, object> kv in table)
        {
            int key = (int)kv.Key;
            try
            {
                MagicClashRewardsTable row = new MagicClashRewardsTable();
                row.id = key;
                List<object> RewardsList = (List<object>)kv.Value;
                row.Rewards = new List<stTimeNodeReward>(RewardsList.Count);
                for (int i = 0; i < RewardsList.Count; ++i)
                    row.Rewards.Add(stTimeNodeReward.Parse((Dictionary<object, object>)RewardsList[i]));
                // Reached only after every reward parsed, so a row that fails part way leaves no
                // partial entry in the result.
                result.Add(key, row);
            }
            catch (Exception e)
            {
                Log.e("解析 MagicClashRewardsTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }
        return result;
    }
}
