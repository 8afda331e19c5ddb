/*
 * Holds one sign-in reward row as a map from an integer key to an integer value. Serialize writes
 * the id, a variant entry count, and then each key and value, and Deserialize reads the same
 * layout. Parser reads a counted sequence of such rows. Converter builds rows from a decoded
 * object in which each row is itself a dictionary of boxed ints.
 */
using System;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// 活动Table
/// </summary>
public class ActivitySignRewardTable : TableBase
{
    public Dictionary<int, int> ActivitySignData;

    public override void Dispose()
    {
        if (ActivitySignData != null)
        {
            ActivitySignData.Clear();
            ActivitySignData = null;
        }
    }

    // 序列化
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(id);

        // A null map is written as count 0 with no pairs, so Deserialize returns it as an empty
        // dictionary rather than null. Example: {1:100, 2:200} writes id, 2, 1, 100, 2, 200.
        var count = ActivitySignData != null ? ActivitySignData.Count : 0;
        WriteVariant(ref stream, count);
        if (ActivitySignData != null)
        {
            foreach (var item in ActivitySignData)
            {
                WriteInteger(item.Key);
                WriteInteger(item.Value);
            }
        }
    }

    // 反序列化
    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        var count = ReadVariant(stream);
        // A fresh dictionary is created on every read, and a repeated key in the stream makes Add
        // throw.
        ActivitySignData = new Dictionary<int, int>(count);
        for (int i = 0; i < count; i++)
        {
            var key = ReadInteger(stream);
            var value = ReadInteger(stream);
            ActivitySignData.Add(key, value);
        }

    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // 获得表格长度
        int count = ReadVariant(stream);

        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);

        for (int i = 0; i < count; i++)
        {
            ActivitySignRewardTable table = new ActivitySignRewardTable();
            table.Deserialize(stream);
            result.Add(table.id, table);
        }

        return result;
    }

    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (null == jsonData)
            return null;

        Dictionary<object, object> JsonObject = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> bslDict = new Dictionary<int, TableBase>(JsonObject.Count);

        foreach (KeyValuePair<object, object> pair in JsonObject)
        {
            int key = (int)pair.Key;

            Dictionary<object, object> data = (Dictionary<object, object>)pair.Value;
            try
            {
                ActivitySignRewardTable table = new ActivitySignRewardTable();
                table.id = key;
                if (table.ActivitySignData == null)
                {
                    table.ActivitySignData = new Dictionary<int, int>(data.Count);
                }
                else
                {
                    table.ActivitySignData.Clear();
                }

                // Every entry of the row becomes one map entry. A key or value that is not a boxed
                // int throws, and the whole row is then logged and skipped.
                foreach (KeyValuePair<object,object> item in data)
                {
                    int itemID = (int)item.Key;
                    int itemValue = (int)item.Value;
                    table.ActivitySignData.Add(itemID, itemValue);
                }
              
                bslDict.Add(key, table);
            }
            catch (Exception e)
            {
                Log.e("解析 ActivitySignRewardTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }

        return bslDict;
    }
}
