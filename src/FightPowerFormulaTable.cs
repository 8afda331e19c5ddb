/*
 * Holds rows that each pair an id with a map from int keys to SInt weights, and moves them between
 * three forms. Converter builds rows from parsed JSON-like dictionaries. Serialize writes one row
 * to a binary stream. Parser reads a count followed by that many rows through Deserialize and keys
 * the result by each row's id. Serialize and Deserialize must keep the same order: id, variant
 * count, then key and weight pairs.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Fight power weights ("fight_power_formula"): each row maps an attribute key to its weight.
/// </summary>
public class FightPowerFormulaTable : TableBase
{
    /// <summary>
    /// Null after Dispose; Serialize then writes a zero count, which Deserialize reads back as an
    /// empty map.
    /// </summary>
    public Dictionary<int, SInt> data { get; private set; }

    public override void Dispose()
    {
        data = null;
    }

    /// <summary>
    /// Writes the id, the pair count, then each key and weight.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        // Kept on the instance because the WriteInteger calls below take no stream argument of
        // their own.
        this.stream = stream;
        WriteInteger(id);
        int count = data == null ? 0 : data.Count;
        WriteVariant(ref stream, count);
        if (data != null)
        {
            foreach (var pair in data)
            {
                WriteInteger(pair.Key);
                WriteInteger(pair.Value);
            }
        }
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        int count = ReadVariant(stream);
        // The capacity comes from the stream's count; a repeated key in the stream makes Add throw
        // and ends the read.
        data = new Dictionary<int, SInt>(count);
        for (int i = 0; i < count; ++i)
        {
            int key = ReadInteger(stream);
            data.Add(key, ReadInteger(stream));
        }
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            FightPowerFormulaTable table = new FightPowerFormulaTable();
            table.Deserialize(stream);
            // Rows are keyed by the id each one read, so two rows with the same id make Add throw
            // and end the whole parse.
            result.Add(table.id, table);
        }
        return result;
    }

    /// <summary>
    /// Each row of the source is a map from attribute key to weight. A malformed row is logged and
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
                FightPowerFormulaTable row = new FightPowerFormulaTable();
                row.id = key;
                Dictionary<object, object> val = (Dictionary<object, object>)kv.Value;
                row.data = new Dictionary<int, SInt>(val.Count);
                foreach (var pair in val)
                {
                    row.data.Add((int)pair.Key, (int)pair.Value);
                }
                // Add is the last step, so a row that throws part-way through its weights never
                // reaches the result.
                result.Add(key, row);
            }
            catch (Exception e)
            {
                Log.e("解析 FightPowerFormulaTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }
        return result;
    }
}
