/*
 * Holds, for each row id, a map from difficulty number to a struct of names, unlock score, sailing
 * count, base score and reward items. Converter builds it from parsed JSON, and
 * stFreightPortInfoParam.Parse reads each difficulty's named fields. Serialize writes the id, a
 * variant count, then each difficulty key followed by the struct's own Serialize. Deserialize
 * reads the same sequence back, and Parser repeats it for a leading variant count of rows. The
 * struct's write and read orders must match field for field.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The difficulties of one freight port ("freightPortInfo"), keyed by difficulty.
/// </summary>
public class FreightPortInfoTable : TableBase
{
    /// <summary>
    /// One difficulty: names, unlock score and sailings, base score and rewards.
    /// </summary>
    public struct stFreightPortInfoParam
    {
        public string PortName;
        public string PortIcon;
        public string DifficultyName;
        public string QuestQuality;
        public int UnlockScore;
        public int SailingTimes;
        public int BaseScores;
        public ItemData[] Rewards;

        /// <summary>
        /// Writes the four strings, then the three integers, then the reward array; Deserialize
        /// must read in exactly this order.
        /// </summary>
        public void Serialize(ref Stream stream)
        {
            TableBase.WriteString(ref stream, PortName);
            TableBase.WriteString(ref stream, PortIcon);
            TableBase.WriteString(ref stream, DifficultyName);
            TableBase.WriteString(ref stream, QuestQuality);
            TableBase.WriteInteger(ref stream, UnlockScore);
            TableBase.WriteInteger(ref stream, SailingTimes);
            TableBase.WriteInteger(ref stream, BaseScores);
            // Null rewards are swapped for an empty array before writing, so SerializeArray is
            // never handed null.
            ItemData.SerializeArray(ref stream, Rewards ?? new ItemData[0]);
        }

        public void Deserialize(Stream stream)
        {
            PortName = TableBase.ReadString(stream);
            PortIcon = TableBase.ReadString(stream);
            DifficultyName = TableBase.ReadString(stream);
            QuestQuality = TableBase.ReadString(stream);
            UnlockScore = TableBase.ReadInteger(stream);
            SailingTimes = TableBase.ReadInteger(stream);
            BaseScores = TableBase.ReadInteger(stream);
            Rewards = ItemData.DeserializeArray(stream);
        }

        /// <summary>
        /// A missing name throws KeyNotFoundException and a wrongly typed value throws
        /// InvalidCastException. Neither is caught here, so the failure reaches the table
        /// Converter, which drops the whole row.
        /// </summary>
        public static stFreightPortInfoParam Parse(Dictionary<object, object> jsonObj)
        {
            stFreightPortInfoParam row = new stFreightPortInfoParam();
            row.PortName = (string)jsonObj["PortName"];
            row.PortIcon = (string)jsonObj["PortIcon"];
            row.DifficultyName = (string)jsonObj["DifficultyName"];
            row.QuestQuality = (string)jsonObj["QuestQuality"];
            row.UnlockScore = (int)jsonObj["UnlockScore"];
            row.SailingTimes = (int)jsonObj["SailingTimes"];
            row.BaseScores = (int)jsonObj["BaseScores"];
            row.Rewards = ItemData.ParseArray(jsonObj["Rewards"]);
            return row;
        }
    }

    public Dictionary<int, stFreightPortInfoParam> data { get; private set; }

    public override void Dispose()
    {
        data = null;
    }

    /// <summary>
    /// Writes the id, then the columns in the order Deserialize reads them.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(ref stream, id);
        // A null map after Dispose is written as count 0 with no entries, which reads back as an
        // empty map.
        int dataCount = data == null ? 0 : data.Count;
        WriteVariant(ref stream, dataCount);
        if (data != null)
        {
            foreach (var pair in data)
            {
                WriteInteger(ref stream, pair.Key);
                pair.Value.Serialize(ref stream);
            }
        }
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        int dataCount = ReadVariant(stream);
        // Each entry is a difficulty key followed by one struct; a repeated key makes Add throw
        // and ends the read.
        data = new Dictionary<int, stFreightPortInfoParam>(dataCount);
        for (int i = 0; i < dataCount; ++i)
        {
            int key = ReadInteger(stream);
            stFreightPortInfoParam item = new stFreightPortInfoParam();
            item.Deserialize(stream);
            data.Add(key, item);
        }
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            FreightPortInfoTable table = new FreightPortInfoTable();
            table.Deserialize(stream);
            // A repeated row id throws here and the whole parse fails.
            result.Add(table.id, table);
        }
        return result;
    }

    /// <summary>
    /// Each row of the source is the data collection itself. A malformed row is logged and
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
            int key = (int)kv.Key;
            try
            {
                FreightPortInfoTable row = new FreightPortInfoTable();
                row.id = key;
                Dictionary<object, object> dataDict = (Dictionary<object, object>)kv.Value;
                // The inner map is keyed by difficulty. A non-int key or a malformed difficulty
                // throws, and the row is skipped before it is added to the result.
                row.data = new Dictionary<int, stFreightPortInfoParam>(dataDict.Count);
                foreach (var pair in dataDict)
                    row.data.Add((int)pair.Key, stFreightPortInfoParam.Parse((Dictionary<object, object>)pair.Value));
                result.Add(key, row);
            }
            catch (Exception e)
            {
                Log.e("解析 FreightPortInfoTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }
        return result;
    }
}
