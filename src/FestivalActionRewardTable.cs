/*
 * Each row id holds a list of FestivalActionRewardItem records. In the binary form a row is its
 * id, a variant item count, then each item as FestivalActionRewardItem serializes it; Serialize
 * and Deserialize must write and read in the same order. Parser reads a variant row count and
 * collects rows by id. Converter builds rows from a dictionary whose values are lists of item
 * dictionaries, handing each to FestivalActionRewardItem.Parse.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The rewards of one festival action type ("festival_action_reward").
/// </summary>
public class FestivalActionRewardTable : TableBase
{
    public List<FestivalActionRewardItem> rewards { get; private set; }

    public override void Dispose()
    {
        // After Dispose, Serialize writes a count of 0 for this row.
        rewards = null;
    }

    /// <summary>
    /// Writes the id, then the columns in the order Deserialize reads them.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(ref stream, id);
        // A null list counts as zero, so a disposed row reads back as an empty list, not null.
        int rewardsCount = rewards == null ? 0 : rewards.Count;
        WriteVariant(ref stream, rewardsCount);
        for (int i = 0; i < rewardsCount; ++i)
            rewards[i].Serialize(ref stream);
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        int rewardsCount = ReadVariant(stream);
        // The list is pre-sized to the stored count; every item must follow in the stream.
        rewards = new List<FestivalActionRewardItem>(rewardsCount);
        for (int i = 0; i < rewardsCount; ++i)
        {
            FestivalActionRewardItem item = new FestivalActionRewardItem();
            item.Deserialize(stream);
            rewards.Add(item);
        }
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            FestivalActionRewardTable table = new FestivalActionRewardTable();
            table.Deserialize(stream);
            // A repeated id throws ArgumentException and ends the whole parse.
            result.Add(table.id, table);
        }
        return result;
    }

    /// <summary>
    /// Each row of the source is the rewards collection itself. A malformed row is logged and
    /// skipped.
    /// </summary>
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<object, object> table = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(table.Count);
        foreach (KeyValuePair<object, object> kv in table)
        {
            // The key cast is outside the try, so a non-int key aborts the whole conversion.
            int key = (int)kv.Key;
            try
            {
                FestivalActionRewardTable row = new FestivalActionRewardTable();
                row.id = key;
                // The value must be a List<object> of dictionaries; an item that fails to parse
                // drops the entire row.
                List<object> rewardsList = (List<object>)kv.Value;
                row.rewards = new List<FestivalActionRewardItem>(rewardsList.Count);
                for (int i = 0; i < rewardsList.Count; ++i)
                    row.rewards.Add(FestivalActionRewardItem.Parse((Dictionary<object, object>)rewardsList[i]));
                result.Add(key, row);
            }
            catch (Exception e)
            {
                // Logs the key and stack trace; the loop goes on without that id.
                Log.e("解析 FestivalActionRewardTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }
        return result;
    }
}
