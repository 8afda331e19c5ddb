/*
 * Holds one badge enchantment row per id, filled either from parsed source dictionaries through
 * Converter or from the binary form through Parser and Deserialize. Serialize writes the id and
 * the six columns in exactly the order Deserialize reads them, so adding or moving a column means
 * changing both. ID only reads the base id.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Badge enchantments ("enchants").
/// </summary>
public class EnchantTable : TableBase
{
    public int EnchantType { get; private set; }
    public int BuffID { get; private set; }
    public string EnchantDescribe { get; private set; }
    public int NeedBadgeStar { get; private set; }
    /// <summary>
    /// A jagged integer array, built by ConvertTwoDemensionIntArray from the source column; Dispose
    /// drops it.
    /// </summary>
    public int[][] ConsumeItem { get; private set; }
    public string PrefixName { get; private set; }

    public int ID { get { return id; } }

    public override void Dispose()
    {
        ConsumeItem = null;
    }

    /// <summary>
    /// Writes the id, then the columns in the order Deserialize reads them.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(ref stream, id);
        WriteInteger(ref stream, EnchantType);
        WriteInteger(ref stream, BuffID);
        WriteString(ref stream, EnchantDescribe);
        WriteInteger(ref stream, NeedBadgeStar);
        // A null ConsumeItem goes out as an empty jagged array, so the writer is never handed
        // null.
        WriteIntegerArrayArray(ref stream, ConsumeItem ?? new int[0][]);
        WriteString(ref stream, PrefixName);
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        EnchantType = ReadInteger(stream);
        BuffID = ReadInteger(stream);
        EnchantDescribe = ReadString(stream);
        NeedBadgeStar = ReadInteger(stream);
        ConsumeItem = ReadIntegerArrayArray(stream);
        PrefixName = ReadString(stream);
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // The stream holds a count, then that many tables back to back; two tables with the same
        // id make Add throw.
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            EnchantTable table = new EnchantTable();
            table.Deserialize(stream);
            result.Add(table.id, table);
        }
        return result;
    }

    /// <summary>
    /// Each row of the source maps column names to values. A malformed row is logged and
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
                EnchantTable row = new EnchantTable();
                row.id = key;
                Dictionary<object, object> val = (Dictionary<object, object>)kv.Value;
                // Each column is cast straight from the source; a missing column or a value of
                // another type throws, and the catch drops the row with a log of its key and stack
                // trace.
                row.EnchantType = (int)val["EnchantType"];
                row.BuffID = (int)val["BuffID"];
                row.EnchantDescribe = (string)val["EnchantDescribe"];
                row.NeedBadgeStar = (int)val["NeedBadgeStar"];
                row.ConsumeItem = ConvertTwoDemensionIntArray(val["ConsumeItem"]);
                row.PrefixName = (string)val["PrefixName"];
                // Add runs only after every column is set, so a failed row never reaches the
                // result.
                result.Add(key, row);
            }
            catch (Exception e)
            {
                Log.e("解析 EnchantTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }
        return result;
    }
}
