/*
 * Each row id holds a list of stFestivalSheduleItem records, each an activity id with start and
 * end time strings. In the binary form a row is its id, a variant record count, then per record
 * one int and two strings; Serialize and Deserialize must keep that order matched at row and
 * record level. Parser reads a variant row count and collects rows by id. Converter builds rows
 * from a dictionary whose values are lists of column dictionaries, logging and dropping rows that
 * fail.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The schedule of one festival ("festival_shedule").
/// </summary>
public class FestivalSheduleTable : TableBase
{
    /// <summary>
    /// One scheduled activity with its start and end time.
    /// </summary>
    public struct stFestivalSheduleItem
    {
        public int ActivityId;
        public string StartTime;
        public string EndTime;

        public void Serialize(ref Stream stream)
        {
            // Writes activity id, start, end: the order Deserialize reads them back.
            TableBase.WriteInteger(ref stream, ActivityId);
            TableBase.WriteString(ref stream, StartTime);
            TableBase.WriteString(ref stream, EndTime);
        }

        public void Deserialize(Stream stream)
        {
            ActivityId = TableBase.ReadInteger(stream);
            StartTime = TableBase.ReadString(stream);
            EndTime = TableBase.ReadString(stream);
        }

        /// <summary>
        /// A missing column throws KeyNotFoundException and a wrong type throws
        /// InvalidCastException; neither is caught here, so the caller's catch drops the whole row.
        /// </summary>
        public static stFestivalSheduleItem Parse(Dictionary<object, object> jsonObj)
        {
            stFestivalSheduleItem row = new stFestivalSheduleItem();
            row.ActivityId = (int)jsonObj["ActivityId"];
            row.StartTime = (string)jsonObj["StartTime"];
            row.EndTime = (string)jsonObj["EndTime"];
            return row;
        }
    }

    /// <summary>
    /// The items are structs, so sheduleItems[i] returns a copy: assigning a field through the
    /// indexer does not compile, and a change must replace the whole element.
    /// </summary>
    public List<stFestivalSheduleItem> sheduleItems { get; private set; }

    public override void Dispose()
    {
        // After Dispose, Serialize still writes this row with a count of 0.
        sheduleItems = null;
    }

    /// <summary>
    /// Writes the id, then the columns in the order Deserialize reads them.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(ref stream, id);
        // A null list counts as zero, so a disposed row reads back as an empty list, not null.
        int sheduleItemsCount = sheduleItems == null ? 0 : sheduleItems.Count;
        WriteVariant(ref stream, sheduleItemsCount);
        for (int i = 0; i < sheduleItemsCount; ++i)
            sheduleItems[i].Serialize(ref stream);
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        int sheduleItemsCount = ReadVariant(stream);
        // The list is pre-sized to the stored count; e.g. a count of 2 means two ints and four
        // strings must follow.
        sheduleItems = new List<stFestivalSheduleItem>(sheduleItemsCount);
        for (int i = 0; i < sheduleItemsCount; ++i)
        {
            stFestivalSheduleItem item = new stFestivalSheduleItem();
            item.Deserialize(stream);
            sheduleItems.Add(item);
        }
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            FestivalSheduleTable table = new FestivalSheduleTable();
            table.Deserialize(stream);
            // A repeated id throws ArgumentException and ends the whole parse.
            result.Add(table.id, table);
        }
        return result;
    }

    /// <summary>
    /// Each row of the source is the sheduleItems collection itself. A malformed row is logged and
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
            // The key cast is outside the try, so a non-int key aborts the whole conversion.
            int key = (int)kv.Key;
            try
            {
                FestivalSheduleTable row = new FestivalSheduleTable();
                row.id = key;
                // The value must be a List<object> of dictionaries; one bad item drops the entire
                // row, not just that record.
                List<object> sheduleItemsList = (List<object>)kv.Value;
                row.sheduleItems = new List<stFestivalSheduleItem>(sheduleItemsList.Count);
                for (int i = 0; i < sheduleItemsList.Count; ++i)
                    row.sheduleItems.Add(stFestivalSheduleItem.Parse((Dictionary<object, object>)sheduleItemsList[i]));
                result.Add(key, row);
            }
            catch (Exception e)
            {
                // Logs the key and stack trace; the loop goes on and that id is missing from the
                // result.
                Log.e("解析 FestivalSheduleTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }
        return result;
    }
}
