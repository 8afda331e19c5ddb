using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The refine count that each player level opens ("equip_enchant_open").
/// </summary>
public class EquipEnchantOpenTable : TableBase
{
    public int EquipEnchantLevel { get; private set; }

    public override void Dispose()
    {
    }

    /// <summary>
    /// Writes the id, then the columns in the order Deserialize reads them.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(ref stream, id);
        WriteInteger(ref stream, EquipEnchantLevel);
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        EquipEnchantLevel = ReadInteger(stream);
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            EquipEnchantOpenTable table = new EquipEnchantOpenTable();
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
                EquipEnchantOpenTable row = new EquipEnchantOpenTable();
                row.id = key;
                Dictionary<object, object> val = (Dictionary<object, object>)kv.Value;
                row.EquipEnchantLevel = (int)val["EquipEnchantLevel"];
                result.Add(key, row);
            }
            catch (Exception e)
            {
                Log.e("解析 EquipEnchantOpenTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }
        return result;
    }
}
