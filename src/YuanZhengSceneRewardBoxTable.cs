/*
 * Holds reward table rows in which data maps an integer key to a list of brackets, each bracket
 * pairing a level range with its daily reward items. Rows are built either from parsed JSON
 * through Converter or from a binary stream through Parser, which calls Deserialize once per row.
 * Serialize and Deserialize use the same layout: row id, a variant count, then for each key the
 * key, a variant list count and each bracket's fields. Dispose releases every bracket and then
 * drops the dictionary.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

public class YuanZhengSceneRewardBoxTable : TableBase
{
    // Key: 奖励Id
    // List<stYuanZhengSceneRewardBoxParam>
    public Dictionary<int, List<stYuanZhengSceneRewardBoxParam>> data { get; private set; }

    public YuanZhengSceneRewardBoxTable()
    {
    }

    public override void Dispose()
    {
        // After this, data is null, so the row must be deserialized or converted again before it
        // is used.
        if (data != null)
        {
            foreach (var param in data)
            {
                List<stYuanZhengSceneRewardBoxParam> rewards = param.Value;
                if (rewards != null)
                {
                    for (int i = 0; i < rewards.Count; ++i)
                    {
                        rewards[i].Dispose();
                    }
                    rewards.Clear();
                }
            }
            data.Clear();
            data = null;
        }
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        this.WriteInteger(this.id);

        // A null dictionary is written as count 0 with no entries, which Deserialize reads back as
        // an empty dictionary.
        int count = data == null ? 0 : data.Count;
        WriteVariant(ref this.stream, count);
        foreach (var kv in data ?? new Dictionary<int, List<stYuanZhengSceneRewardBoxParam>>())
        {
            this.WriteInteger(kv.Key);
            List<stYuanZhengSceneRewardBoxParam> datas = kv.Value;
            int dataCount = datas == null ? 0 : datas.Count;
            WriteVariant(ref this.stream, dataCount);
            for (int i = 0; i < dataCount; ++i)
            {
                // Each bracket writes its fields in the order
                // stYuanZhengSceneRewardBoxParam.Deserialize reads them.
                datas[i].Serialize(ref stream);
            }
        }
    }

    public override void Deserialize(Stream stream)
    {
        this.id = ReadInteger(stream);

        // An existing dictionary is cleared and reused, so a repeated Deserialize replaces the
        // entries instead of merging them.
        int count = ReadVariant(stream);
        if (data == null)
        {
            data = new Dictionary<int, List<stYuanZhengSceneRewardBoxParam>>(count);
        }
        else
        {
            data.Clear();
        }
        for (int i = 0; i < count; ++i)
        {
            int key = ReadInteger(stream);
            int dataCount = ReadVariant(stream);

            List<stYuanZhengSceneRewardBoxParam> rewardList = new List<stYuanZhengSceneRewardBoxParam>(dataCount);
            for (int j = 0; j < dataCount; ++j)
            {
                stYuanZhengSceneRewardBoxParam t = new stYuanZhengSceneRewardBoxParam();
                t.Deserialize(stream);
                rewardList.Add(t);
            }

            // Dictionary.Add throws if a key appears twice in the stream.
            this.data.Add(key, rewardList);
        }
    }

    /// <summary>
    /// Reads a variant row count followed by that many rows. Rows are keyed by their own id, and a
    /// repeated id throws from Add.
    /// </summary>
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);

        for (int i = 0; i < count; i++)
        {
            YuanZhengSceneRewardBoxTable table = new YuanZhengSceneRewardBoxTable();
            table.Deserialize(stream);
            result.Add(table.id, table);
        }

        return result;
    }

    /// <summary>
    /// Root maps row id to a row, the row maps each key to a set of brackets, and each bracket must
    /// hold level_range and daily_rewards lists. Null input returns null.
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
            // A failure in one row, such as a bad cast or a missing field, is logged with the row
            // id and that row is left out. The other rows are still converted.
            try
            {
                YuanZhengSceneRewardBoxTable table = new YuanZhengSceneRewardBoxTable();
                table.id = id;

                if (table.data == null)
                {
                    table.data = new Dictionary<int, List<stYuanZhengSceneRewardBoxParam>>(row.Count);
                }
                else
                {
                    table.data.Clear();
                }

                foreach (KeyValuePair<object, object> valuePair in row)
                {
                    int key = (int)valuePair.Key;
                    Dictionary<object, object> value = valuePair.Value as Dictionary<object, object>;
                    List<stYuanZhengSceneRewardBoxParam> rewards = new List<stYuanZhengSceneRewardBoxParam>(value.Count);
                    // Only the bracket values are used. Their keys are ignored, and the list
                    // follows the dictionary's enumeration order.
                    foreach (KeyValuePair<object, object> bracketPair in value)
                    {
                        Dictionary<object, object> bracket = bracketPair.Value as Dictionary<object, object>;
                        stYuanZhengSceneRewardBoxParam param = new stYuanZhengSceneRewardBoxParam();
                        List<object> levels = bracket["level_range"] as List<object>;
                        param.LevelRange = new List<int>(levels.Count);
                        for (int i = 0; i < levels.Count; ++i)
                        {
                            param.LevelRange.Add((int)levels[i]);
                        }
                        List<object> rewardIDList = bracket["daily_rewards"] as List<object>;
                        param.DailyRewards = new ItemData[rewardIDList.Count];
                        for (int i = 0; i < rewardIDList.Count; ++i)
                        {
                            ItemData data = new ItemData();
                            // ItemData.Parse reads each reward from its raw JSON value.
                            data.Parse(rewardIDList[i]);
                            param.DailyRewards[i] = data;
                        }
                        rewards.Add(param);
                    }
                    table.data.Add(key, rewards);
                }

                dictTable.Add(id, table);
            }
            catch (System.Exception e)
            {
                Log.e("解析 YuanZhengSceneRewardBoxTable 表格失败：{0}, {1}", id, e.StackTrace);
            }
        }

        return dictTable;
    }

    /// <summary>
    /// 元征 场景奖励表参数结构
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    public struct stYuanZhengSceneRewardBoxParam
    {
        /// <summary>
        /// 等级区间
        /// </summary>
        public List<int> LevelRange { get; set; }
        /// <summary>
        /// 日排行奖励
        /// </summary>
        public ItemData[] DailyRewards { get; set; }

        public void Dispose()
        {
            if (LevelRange != null)
            {
                LevelRange.Clear();
            }
            LevelRange = null;

            if (DailyRewards != null)
            {
                for (int i = 0; i < DailyRewards.Length; ++i)
                {
                    DailyRewards[i].Dispose();
                }
                DailyRewards = null;
            }
        }

        /// <summary>
        /// Layout: a variant count of range values, each value as an integer, then the reward array
        /// through ItemData.SerializeArray. A null range is written as count 0.
        /// </summary>
        public void Serialize(ref Stream stream)
        {
            int rangeCount = LevelRange == null ? 0 : LevelRange.Count;
            WriteVariant(ref stream, rangeCount);
            for (int i = 0; i < rangeCount; ++i)
            {
                WriteInteger(ref stream, LevelRange[i]);
            }
            ItemData.SerializeArray(ref stream, DailyRewards);
        }

        public void Deserialize(Stream stream)
        {
            // Fields are read in the order Serialize wrote them. An existing range list is cleared
            // and reused.
            int rangeCount = ReadVariant(stream);
            if (LevelRange == null)
            {
                LevelRange = new List<int>();
            }
            else
            {
                LevelRange.Clear();
            }
            for (int i = 0; i < rangeCount; ++i)
            {
                int level = ReadInteger(stream);
                LevelRange.Add(level);
            }
            DailyRewards = ItemData.DeserializeArray(stream);
        }
    }
}
