/*
 * Holds rows whose data maps an integer key to a list of brackets, each bracket pairing a rank
 * range with its reward items. Binary loading goes through Parser, which reads a variant row count
 * and calls Deserialize once per row, and Serialize writes the same layout back. Converter builds
 * rows from parsed JSON and collects all brackets of a row into one list stored under the row's
 * own id.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

public class YuanzhengRankInfoTable : TableBase
{
    // Key ScoreType, List<YuanzhengRankInfoStruct>
    public Dictionary<int, List<YuanzhengRankInfoStruct>> data
    {
        get;
        private set;
    }

    /// <summary>
    /// Layout: row id, a variant key count, then for each key the key, a variant list count and
    /// each bracket. data must be set before this runs, since the loop enumerates it directly.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        this.WriteInteger(id);

        int count = data == null ? 0 : data.Count;
        WriteVariant(ref this.stream, count);
        foreach (var kv in data)
        {
            this.WriteInteger(kv.Key);
            var rewards = kv.Value;
            int dataCount = rewards == null ? 0 : rewards.Count;
            WriteVariant(ref this.stream, dataCount);
            for (int i = 0; i < dataCount; ++i)
            {
                rewards[i].Serialize(ref stream);
            }
        }
    }

    public override void Deserialize(Stream stream)
    {
        this.id = ReadInteger(stream);

        int count = ReadVariant(stream);
        // An existing dictionary is cleared and reused, so repeated calls replace the entries.
        if (data == null)
        {
            data = new Dictionary<int, List<YuanzhengRankInfoStruct>>(count);
        }
        else
        {
            data.Clear();
        }

        for (int i = 0; i < count; ++i)
        {
            int key = ReadInteger(stream);
            int valueCount = ReadVariant(stream);
            List<YuanzhengRankInfoStruct> valueList = new List<YuanzhengRankInfoStruct>(valueCount);
            for (int j = 0; j < valueCount; ++j)
            {
                YuanzhengRankInfoStruct t = new YuanzhengRankInfoStruct();
                t.Deserialize(stream);
                valueList.Add(t);
            }
            // Dictionary.Add throws if a key appears twice in the stream.
            this.data.Add(key, valueList);
        }
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // Rows are keyed by their own id, and a repeated id throws from Add.
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);

        for (int i = 0; i < count; i++)
        {
            YuanzhengRankInfoTable table = new YuanzhengRankInfoTable();
            table.Deserialize(stream);
            result.Add(table.id, table);
        }

        return result;
    }

    /// <summary>
    /// Each bracket value in a row must hold rank_range and rank_rewards lists. A failure is logged
    /// and that row is skipped while the others continue. Null input returns null.
    /// </summary>
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<object, object> root = (Dictionary<object, object>)jsonData;

        Dictionary<int, TableBase> dictTable = new Dictionary<int, TableBase>(root.Count);
        foreach (KeyValuePair<object, object> pair in root)
        {
            int id = (int)pair.Key;
            Dictionary<object, object> row = (Dictionary<object, object>)pair.Value;
            try
            {
                YuanzhengRankInfoTable table = new YuanzhengRankInfoTable();
                table.id = id;

                if (table.data == null)
                {
                    table.data = new Dictionary<int, List<YuanzhengRankInfoStruct>>(row.Count);
                }
                else
                {
                    table.data.Clear();
                }

                // Every bracket of the row goes into this one list, in the row's enumeration
                // order.
                List<YuanzhengRankInfoStruct> infoList = new List<YuanzhengRankInfoStruct>(row.Count);

                foreach (KeyValuePair<object, object> valuePair in row)
                {
                    int key = (int)valuePair.Key;
                    Dictionary<object, object> value = valuePair.Value as Dictionary<object, object>;
                    YuanzhengRankInfoStruct param = new YuanzhengRankInfoStruct();
                    List<object> ranges = value["rank_range"] as List<object>;
                    param.RankRange = new List<int>(ranges.Count);
                    for (int i = 0; i < ranges.Count; ++i)
                    {
                        param.RankRange.Add((int)ranges[i]);
                    }
                    List<object> rewardIDList = value["rank_rewards"] as List<object>;
                    param.RankRewards = new ItemData[rewardIDList.Count];
                    for (int i = 0; i < rewardIDList.Count; ++i)
                    {
                        ItemData data = new ItemData();
                        data.Parse(rewardIDList[i]);
                        param.RankRewards[i] = data;
                    }
                    infoList.Add(param);
                }

                // The list is stored under the row id itself, so a converted row holds exactly one
                // entry whose key equals table.id.
                table.data.Add(id, infoList);

                dictTable.Add(id, table);
            }
            catch (System.Exception e)
            {
                Log.e("解析 YuanZhengSceneRewardBoxTable 表格失败：{0}, {1}", id, e.StackTrace);
            }
        }

        return dictTable;
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    public struct YuanzhengRankInfoStruct
    {
        public List<int> RankRange
        {
            get;
            set;
        }
        public ItemData[] RankRewards
        {
            get;
            set;
        }

        public void Dispose()
        {
            if (RankRewards != null)
            {
                for (int i = 0; i < RankRewards.Length; ++i)
                {
                    RankRewards[i].Dispose();
                }
                RankRewards = null;
            }
        }

        /// <summary>
        /// Writes a variant count, the range integers and then the reward array, in the same order
        /// Deserialize reads them. A null range is written as count 0.
        /// </summary>
        public void Serialize(ref Stream stream)
        {
            int rangeCount = RankRange == null ? 0 : RankRange.Count;
            WriteVariant(ref stream, rangeCount);
            for (int i = 0; i < rangeCount; ++i)
            {
                WriteInteger(ref stream, RankRange[i]);
            }
            ItemData.SerializeArray(ref stream, RankRewards);
        }

        public void Deserialize(Stream stream)
        {
            // An existing range list is cleared and reused. The rewards are read after the range,
            // matching Serialize.
            int rangeCount = ReadVariant(stream);
            if (RankRange == null)
            {
                RankRange = new List<int>();
            }
            else
            {
                RankRange.Clear();
            }
            for (int i = 0; i < rangeCount; ++i)
            {
                int rankID = ReadInteger(stream);
                RankRange.Add(rankID);
            }
            RankRewards = ItemData.DeserializeArray(stream);
        }
    }
}
