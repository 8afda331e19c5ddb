using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// World explore points ("explore_points"): ids run from 1, each with its {x, y} position.
/// </summary>
public class ExplorePointTable : TableBase
{
    public int[] Pos { get; private set; }

    public override void Dispose()
    {
        Pos = null;
    }

    /// <summary>
    /// Writes the id, then the columns in the order Deserialize reads them.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(ref stream, id);
        WriteIntegerArray(ref stream, Pos ?? new int[0]);
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        Pos = ReadIntegerArray(stream);
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            ExplorePointTable table = new ExplorePointTable();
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
                ExplorePointTable row = new ExplorePointTable();
                row.id = key;
                Dictionary<object, object> val = (Dictionary<object, object>)kv.Value;
                row.Pos = ConvertIntArray(val["Pos"]);
                result.Add(key, row);
            }
            catch (Exception e)
            {
                Log.e("解析 ExplorePointTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }
        return result;
    }
}
