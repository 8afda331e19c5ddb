/*
 * Loads reward tables indexed by rank, either from a compact binary stream or from a parsed JSON
 * object graph, and writes them back in the same binary layout. Parser reads a record count and
 * then calls Deserialize once per record, so the field order in Serialize and Deserialize must
 * stay identical. Converter turns each JSON group of rank-keyed reward lists into a dense jagged
 * array in which slot j holds rank j+1.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class AdventureRankRewardTable : TableBase
{
    /// <summary>
    /// The outer index is rank minus one. Each inner array holds entries of item_id, item_type and
    /// item_num, and may be empty for a rank with no rewards.
    /// </summary>
    public ProtoItemInfo[][] Items { get; private set; }

    public AdventureRankRewardTable()
    {

    }

    public override void Dispose()
    {

    }

    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        this.WriteInteger(id);

        // A null table is written as zero ranks, so it reads back as an empty array rather than
        // null.
        if (Items == null) this.WriteVariant(0);
        else
        {
            this.WriteVariant(Items.Length);
            for (int i = 0; i < Items.Length; i++)
            {
                // Each rank is prefixed by its own entry count so ranks of different lengths can
                // be read back, and each entry is three integers in id, type, num order.
                this.WriteVariant(Items[i].Length);
                for (int j = 0; j < Items[i].Length; j++)
                {
                    this.WriteInteger(Items[i][j].item_id);
                    this.WriteInteger(Items[i][j].item_type);
                    this.WriteInteger(Items[i][j].item_num);
                }
            }
        }
    }//end of Serialize

    public override void Deserialize(Stream stream)
    {
        id = TableBase.ReadInteger(stream);

        int j = TableBase.ReadVariant(stream);
        Items = new ProtoItemInfo[j][];
        for (int i = 0; i < j; i++)
        {
            int k = TableBase.ReadVariant(stream);
            Items[i] = new ProtoItemInfo[k];
            for (int h = 0; h < k; h++)
            {
                Items[i][h].item_id = TableBase.ReadInteger(stream);
                Items[i][h].item_type = TableBase.ReadInteger(stream);
                Items[i][h].item_num = TableBase.ReadInteger(stream);
            }
        }
    }//end of Deserialize

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = TableBase.ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; i++)
        {
            AdventureRankRewardTable info = new AdventureRankRewardTable();
            info.Deserialize(stream);
            // Add throws on a repeated id, and nothing here catches it, so the whole parse stops.
            result.Add(info.id, info as TableBase);
        }

        return result;
    }

    public static Dictionary<int, TableBase> Converter(object data)
    {
        if (data == null) return null;

        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>();
        Dictionary<object, object> jsonData = (Dictionary<object, object>)data;
        foreach (System.Collections.Generic.KeyValuePair<object, object> magicBookGroup in jsonData)
        {
            try
            {
                AdventureRankRewardTable tableInfo = new AdventureRankRewardTable();
                tableInfo.id = (int)magicBookGroup.Key;

                Dictionary<object, object> rewardGroup = (Dictionary<object, object>)magicBookGroup.Value;
                Dictionary<int, ProtoItemInfo[]> rewards = new Dictionary<int, ProtoItemInfo[]>();

                int maxRank = 0;
                foreach (System.Collections.Generic.KeyValuePair<object, object> reward in rewardGroup)
                {
                    int rank = (int)reward.Key;
                    Dictionary<object, object> rewardbase = (Dictionary<object, object>)reward.Value;
                    // Each rank entry must carry a "reward" list whose items are three-element
                    // lists read as id, type and count. A missing key or wrong type throws, and
                    // the catch below drops the whole group.
                    List<object> rewardList = (List<object>)rewardbase["reward"];
                    ProtoItemInfo[] rewardInfos = new ProtoItemInfo[rewardList.Count];
                    for (int i = 0; i < rewardInfos.Length; ++i)
                    {
                        List<object> rewardInfo = (List<object>)rewardList[i];
                        rewardInfos[i].item_id = (int)rewardInfo[0];
                        rewardInfos[i].item_type = (int)rewardInfo[1];
                        rewardInfos[i].item_num = (int)rewardInfo[2];
                    }

                    maxRank = rank > maxRank ? rank : maxRank;
                    rewards.Add(rank, rewardInfos);
                }

                // Ranks are treated as 1-based and gaps are filled with empty arrays. For example,
                // ranks {1, 3} give maxRank 3 and Items of length 3 holding rank 1, then an empty
                // array, then rank 3. Only keys from 1 to maxRank get a slot.
                tableInfo.Items = new ProtoItemInfo[maxRank][];
                for (int j = 0; j < tableInfo.Items.Length; ++j)
                {
                    if (rewards.ContainsKey(j + 1)) tableInfo.Items[j] = rewards[j + 1];
                    else tableInfo.Items[j] = new ProtoItemInfo[0];
                }

                result.Add(tableInfo.id, tableInfo as TableBase);
            }
            catch (System.Exception exp)
            {
                // A failed group is logged and left out of the result, and the remaining groups
                // still convert.
                Log.E("{0}, {1}", exp.Message, exp.StackTrace);
            }
        }

        return result;
    }
}//end of AdventureRankRewardTable
