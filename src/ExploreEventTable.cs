/*
 * Rows of the explore event table, keyed by id, each holding an event name and two integer arrays.
 * Parser reads a variant row count and then that many rows from a binary stream, and Converter
 * builds rows from a parsed dictionary; Serialize writes fields in the order Deserialize reads
 * them, so the two must change together.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// World explore events ("explore_event").
/// </summary>
public class ExploreEventTable : TableBase
{
    public string EventName { get; private set; }
    public int[] Args { get; private set; }
    public int[] Display { get; private set; }

    public override void Dispose()
    {
        // Only the array references are dropped; the name and id stay set.
        Args = null;
        Display = null;
    }

    /// <summary>
    /// Writes the id, then the columns in the order Deserialize reads them.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(ref stream, id);
        WriteString(ref stream, EventName);
        // A null array is written the same as an empty one, so the stream cannot tell them apart.
        WriteIntegerArray(ref stream, Args ?? new int[0]);
        WriteIntegerArray(ref stream, Display ?? new int[0]);
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        EventName = ReadString(stream);
        Args = ReadIntegerArray(stream);
        Display = ReadIntegerArray(stream);
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // The count bounds the loop and also presizes the dictionary.
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            ExploreEventTable table = new ExploreEventTable();
            table.Deserialize(stream);
            // Add throws on a repeated id, which aborts the whole parse instead of skipping the
            // row.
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
            // A null source yields null rather than an empty dictionary, so callers must check.
            return null;
        }
        Dictionary<object, object> table = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(table.Count);
        foreach (KeyValuePair<object, object> kv in table)
        {
            // The key cast sits outside the try, so a non-int key throws out of Converter instead
            // of being logged.
            int key = (int)kv.Key;
            try
            {
                ExploreEventTable row = new ExploreEventTable();
                row.id = key;
                Dictionary<object, object> val = (Dictionary<object, object>)kv.Value;
                row.EventName = (string)val["EventName"];
                row.Args = ConvertIntArray(val["Args"]);
                row.Display = ConvertIntArray(val["Display"]);
                result.Add(key, row);
            }
            catch (Exception e)
            {
                // Only the key and stack trace are logged; the result simply lacks that row.
                Log.e("解析 ExploreEventTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }
        return result;
    }
}
