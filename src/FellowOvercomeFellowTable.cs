/*
 * Each row maps an id to a camp id and a description string. Parser reads a variant row count,
 * then each row through Deserialize as id, camp id, description; Serialize writes the same three
 * values in the same order, and the two must stay matched or every later row is misread. Converter
 * fills rows from a dictionary whose values map column names to values, logging and skipping any
 * row that cannot be read.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The camp each fellow camp overcomes, with its description ("fellow_overcome_fellow").
/// </summary>
public class FellowOvercomeFellowTable : TableBase
{
    /// <summary>
    /// Setters are private, so values come only from Deserialize or Converter.
    /// </summary>
    public int FellowCampIDOvercomed { get; private set; }
    public string Description { get; private set; }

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
        WriteInteger(ref stream, FellowCampIDOvercomed);
        WriteString(ref stream, Description);
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        FellowCampIDOvercomed = ReadInteger(stream);
        Description = ReadString(stream);
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // The count is a variant-encoded int; exactly that many rows must follow in the stream.
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            FellowOvercomeFellowTable table = new FellowOvercomeFellowTable();
            table.Deserialize(stream);
            // A repeated id throws ArgumentException and stops the parse with no partial result
            // returned.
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
            // The key cast sits outside the try, so a non-int key aborts the whole conversion
            // instead of just that row.
            int key = (int)kv.Key;
            try
            {
                FellowOvercomeFellowTable row = new FellowOvercomeFellowTable();
                row.id = key;
                // A missing column throws KeyNotFoundException and a wrong type throws
                // InvalidCastException; both land in the catch below and the row is left out.
                Dictionary<object, object> val = (Dictionary<object, object>)kv.Value;
                row.FellowCampIDOvercomed = (int)val["FellowCampIDOvercomed"];
                row.Description = (string)val["Description"];
                result.Add(key, row);
            }
            catch (Exception e)
            {
                // Logs the key and stack trace; the loop goes on and the result simply lacks that
                // id.
                Log.e("解析 FellowOvercomeFellowTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }
        return result;
    }
}
