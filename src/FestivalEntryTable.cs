/*
 * Each row holds an int Enable value and three time strings for announce, start and end. Parser
 * reads a variant row count, then each row through Deserialize as id, Enable, then the three
 * strings; Serialize writes the same five values in the same order, and any change must be made to
 * both. The time strings are stored as given and never parsed here. Converter fills rows from a
 * dictionary of column names, logging and skipping bad rows.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Festivals and their announce, start and end times ("festival_entry").
/// </summary>
public class FestivalEntryTable : TableBase
{
    /// <summary>
    /// Enable is kept as the raw int from the source; nothing here reads it as a flag.
    /// </summary>
    public int Enable { get; private set; }
    public string AnnounceTime { get; private set; }
    public string StartTime { get; private set; }
    public string EndTime { get; private set; }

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
        // This order, id, Enable, AnnounceTime, StartTime, EndTime, is what Deserialize expects.
        WriteInteger(ref stream, Enable);
        WriteString(ref stream, AnnounceTime);
        WriteString(ref stream, StartTime);
        WriteString(ref stream, EndTime);
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        Enable = ReadInteger(stream);
        AnnounceTime = ReadString(stream);
        StartTime = ReadString(stream);
        EndTime = ReadString(stream);
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            FestivalEntryTable table = new FestivalEntryTable();
            table.Deserialize(stream);
            // A repeated id throws ArgumentException and ends the whole parse.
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
            // The key cast is outside the try, so a non-int key throws out of the whole method.
            int key = (int)kv.Key;
            try
            {
                FestivalEntryTable row = new FestivalEntryTable();
                row.id = key;
                // A missing column throws KeyNotFoundException and a wrong type throws
                // InvalidCastException; both are caught below and the row is dropped.
                Dictionary<object, object> val = (Dictionary<object, object>)kv.Value;
                row.Enable = (int)val["Enable"];
                row.AnnounceTime = (string)val["AnnounceTime"];
                row.StartTime = (string)val["StartTime"];
                row.EndTime = (string)val["EndTime"];
                result.Add(key, row);
            }
            catch (Exception e)
            {
                // Logs the key and stack trace; the result then lacks that id.
                Log.e("解析 FestivalEntryTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }
        return result;
    }
}
