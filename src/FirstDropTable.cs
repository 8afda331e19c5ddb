using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The first-clear drop of each dungeon ("first_drop").
/// </summary>
public class FirstDropTable : TableBase
{
    public ItemData[] FirstDrop { get; private set; }

    public override void Dispose()
    {
        FirstDrop = null;
    }

    /// <summary>
    /// Writes the id, then the columns in the order Deserialize reads them.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(ref stream, id);
        ItemData.SerializeArray(ref stream, FirstDrop ?? new ItemData[0]);
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        FirstDrop = ItemData.DeserializeArray(stream);
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            FirstDropTable table = new FirstDropTable();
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
                FirstDropTable row = new FirstDropTable();
                row.id = key;
                Dictionary<object, object> val = (Dictionary<object, object>)kv.Value;
                row.FirstDrop = ItemData.ParseArray(val["FirstDrop"]);
                result.Add(key, row);
            }
            catch (Exception e)
            {
                Log.e("解析 FirstDropTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }
        return result;
    }
}
