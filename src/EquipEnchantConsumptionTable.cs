/*
 * Holds, for each equipment quality id, a dictionary from refine count to that step's material and
 * money costs. Rows come from parsed source dictionaries through Converter or from the binary form
 * through Parser and Deserialize. Serialize writes the id, an entry count, then each key with its
 * two cost lists as integer arrays, in the order Deserialize reads them. The struct keeps its
 * costs as lists, so each direction converts between array and list.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Refine costs of one equipment quality ("equip_enchant_consumption"), keyed by refine count.
/// </summary>
public class EquipEnchantConsumptionTable : TableBase
{
    /// <summary>
    /// One refine step: the material and the money, each [type, id, count].
    /// </summary>
    public struct stEquipECParam
    {
        public List<int> MaterialCost;
        public List<int> MoneyCost;

        public void Serialize(ref Stream stream)
        {
            // A null list goes out as an empty array, so the writer is never handed null.
            TableBase.WriteIntegerArray(ref stream, MaterialCost == null ? new int[0] : MaterialCost.ToArray());
            TableBase.WriteIntegerArray(ref stream, MoneyCost == null ? new int[0] : MoneyCost.ToArray());
        }

        public void Deserialize(Stream stream)
        {
            // Copies the arrays read into new lists, so the struct never shares storage with the
            // reader's arrays.
            MaterialCost = new List<int>(TableBase.ReadIntegerArray(stream));
            MoneyCost = new List<int>(TableBase.ReadIntegerArray(stream));
        }

        public static stEquipECParam Parse(Dictionary<object, object> jsonObj)
        {
            stEquipECParam row = new stEquipECParam();
            // Columns are read straight from the source; a missing key throws, and Converter drops
            // the whole quality row.
            row.MaterialCost = new List<int>(TableBase.ConvertIntArray(jsonObj["MaterialCost"]));
            row.MoneyCost = new List<int>(TableBase.ConvertIntArray(jsonObj["MoneyCost"]));
            return row;
        }
    }

    /// <summary>
    /// Null after Dispose; Serialize then writes a count of 0 and no entries.
    /// </summary>
    public Dictionary<int, stEquipECParam> data { get; private set; }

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
        // Replaces data outright; a refine key repeated in the stream makes Add throw.
        data = new Dictionary<int, stEquipECParam>(dataCount);
        for (int i = 0; i < dataCount; ++i)
        {
            int key = ReadInteger(stream);
            stEquipECParam item = new stEquipECParam();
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
            EquipEnchantConsumptionTable table = new EquipEnchantConsumptionTable();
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
                EquipEnchantConsumptionTable row = new EquipEnchantConsumptionTable();
                row.id = key;
                Dictionary<object, object> dataDict = (Dictionary<object, object>)kv.Value;
                row.data = new Dictionary<int, stEquipECParam>(dataDict.Count);
                // result.Add runs only after every refine step parses, so a quality with one bad
                // step is missing entirely.
                foreach (var pair in dataDict)
                    row.data.Add((int)pair.Key, stEquipECParam.Parse((Dictionary<object, object>)pair.Value));
                result.Add(key, row);
            }
            catch (Exception e)
            {
                Log.e("解析 EquipEnchantConsumptionTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }
        return result;
    }
}
