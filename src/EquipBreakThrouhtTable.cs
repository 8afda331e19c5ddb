/*
 * Holds, for each equipment quality id, a dictionary from breakthrough stage to what that stage
 * allows and consumes. Rows come from parsed source dictionaries through Converter or from the
 * binary form through Parser and Deserialize. Serialize writes the id, an entry count and each key
 * with its struct's three columns, in the order Deserialize reads them.
 * EquipItemNew.BreakthroughMax takes the entry count of its quality's row as the breakthrough cap,
 * so the number of stage keys, not their values, sets how far an equipment can break through.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Break-through stages of one equipment quality ("equip_break_throuht"), keyed by stage.
/// </summary>
public class EquipBreakThrouhtTable : TableBase
{
    /// <summary>
    /// One stage: the imbue times it allows, the equipment copies and the items it consumes.
    /// </summary>
    public struct stEquipBreakThrouhtParam
    {
        public int ImbueTimes;
        public int EquipItemNum;
        public ItemData[] ConsumeItems;

        public void Serialize(ref Stream stream)
        {
            TableBase.WriteInteger(ref stream, ImbueTimes);
            TableBase.WriteInteger(ref stream, EquipItemNum);
            // A null ConsumeItems goes out as an empty array, so SerializeArray is never handed
            // null.
            ItemData.SerializeArray(ref stream, ConsumeItems ?? new ItemData[0]);
        }

        public void Deserialize(Stream stream)
        {
            ImbueTimes = TableBase.ReadInteger(stream);
            EquipItemNum = TableBase.ReadInteger(stream);
            ConsumeItems = ItemData.DeserializeArray(stream);
        }

        public static stEquipBreakThrouhtParam Parse(Dictionary<object, object> jsonObj)
        {
            // Columns are cast straight from the source; a missing key or a value of another type
            // throws, and Converter drops the whole quality row.
            stEquipBreakThrouhtParam row = new stEquipBreakThrouhtParam();
            row.ImbueTimes = (int)jsonObj["ImbueTimes"];
            row.EquipItemNum = (int)jsonObj["EquipItemNum"];
            row.ConsumeItems = ItemData.ParseArray(jsonObj["ConsumeItems"]);
            return row;
        }
    }

    /// <summary>
    /// Null after Dispose; Serialize then writes a count of 0, and BreakthroughMax reads 0.
    /// </summary>
    public Dictionary<int, stEquipBreakThrouhtParam> data { get; private set; }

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
        int dataCount = data == null ? 0 : data.Count;
        // The count precedes the entries so Deserialize can size the dictionary and knows how many
        // key and struct pairs follow.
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
        // Replaces data outright; a stage key repeated in the stream makes Add throw.
        data = new Dictionary<int, stEquipBreakThrouhtParam>(dataCount);
        for (int i = 0; i < dataCount; ++i)
        {
            int key = ReadInteger(stream);
            stEquipBreakThrouhtParam item = new stEquipBreakThrouhtParam();
            item.Deserialize(stream);
            data.Add(key, item);
        }
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // The stream holds a table count, then each table back to back; a repeated quality id
        // makes Add throw.
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            EquipBreakThrouhtTable table = new EquipBreakThrouhtTable();
            table.Deserialize(stream);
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
            // A null source gives null rather than an empty dictionary.
            return null;
        }
        Dictionary<object, object> table = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(table.Count);
        foreach (KeyValuePair<object, object> kv in table)
        {
            int key = (int)kv.Key;
            try
            {
                EquipBreakThrouhtTable row = new EquipBreakThrouhtTable();
                row.id = key;
                Dictionary<object, object> dataDict = (Dictionary<object, object>)kv.Value;
                row.data = new Dictionary<int, stEquipBreakThrouhtParam>(dataDict.Count);
                // result.Add runs only after every stage parses, so a quality with one bad stage
                // is missing entirely and its BreakthroughMax reads 0.
                foreach (var pair in dataDict)
                    row.data.Add((int)pair.Key, stEquipBreakThrouhtParam.Parse((Dictionary<object, object>)pair.Value));
                result.Add(key, row);
            }
            catch (Exception e)
            {
                Log.e("解析 EquipBreakThrouhtTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }
        return result;
    }
}
