/*
 * Reads and writes a table of day-number lists keyed by id. Converter builds rows from parsed
 * source data, Parser reads a count and then that many rows from a binary stream, and Serialize
 * writes one row in the layout Deserialize reads back.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The weekdays each freight port opens ("freightCalendarInfo").
/// </summary>
public class FreightCalendarInfoTable : TableBase
{
    public List<int> DayList { get; private set; }

    public override void Dispose()
    {
        DayList = null;
    }

    /// <summary>
    /// Writes the id, then the columns in the order Deserialize reads them.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(ref stream, id);
        // A null DayList is written as an empty array, so reading it back gives an empty list, not
        // null.
        WriteIntegerArray(ref stream, DayList == null ? new int[0] : DayList.ToArray());
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        DayList = new List<int>(ReadIntegerArray(stream));
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // A repeated id makes Dictionary.Add throw below, and Parser does not catch it.
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            FreightCalendarInfoTable table = new FreightCalendarInfoTable();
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
            // This cast sits outside the try, so a key that is not a boxed int ends the whole
            // conversion instead of skipping one row.
            int key = (int)kv.Key;
            try
            {
                FreightCalendarInfoTable row = new FreightCalendarInfoTable();
                row.id = key;
                Dictionary<object, object> val = (Dictionary<object, object>)kv.Value;
                // A missing DayList column throws KeyNotFoundException, which the catch logs
                // before skipping the row.
                row.DayList = new List<int>(ConvertIntArray(val["DayList"]));
                result.Add(key, row);
            }
            catch (Exception e)
            {
                Log.e("解析 FreightCalendarInfoTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }
        return result;
    }
}
