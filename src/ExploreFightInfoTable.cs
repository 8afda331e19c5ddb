/*
 * Rows of the explore fight info table: per id, a group, a mini group, a captain id and a team
 * array. Parser and Deserialize read the binary form and Converter the parsed-dictionary form.
 * Serialize writes the id, then the fields in Deserialize's order, with the array last.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The enemy team of a world explore fight ("explore_fight_info").
/// </summary>
public class ExploreFightInfoTable : TableBase
{
    public int GroupId { get; private set; }
    public int MiniGroupId { get; private set; }
    public int CaptainId { get; private set; }
    public int[] TeamInfo { get; private set; }

    public override void Dispose()
    {
        // Only the array is cleared; the int columns keep their values.
        TeamInfo = null;
    }

    /// <summary>
    /// Writes the id, then the columns in the order Deserialize reads them.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(ref stream, id);
        WriteInteger(ref stream, GroupId);
        WriteInteger(ref stream, MiniGroupId);
        WriteInteger(ref stream, CaptainId);
        // A null team is written as an empty array, so null and empty read back identically.
        WriteIntegerArray(ref stream, TeamInfo ?? new int[0]);
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        GroupId = ReadInteger(stream);
        MiniGroupId = ReadInteger(stream);
        CaptainId = ReadInteger(stream);
        TeamInfo = ReadIntegerArray(stream);
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            ExploreFightInfoTable table = new ExploreFightInfoTable();
            table.Deserialize(stream);
            // A repeated id makes Add throw and aborts the parse.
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
            // A null source returns null rather than an empty table.
            return null;
        }
        Dictionary<object, object> table = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(table.Count);
        foreach (KeyValuePair<object, object> kv in table)
        {
            // The key cast is outside the try, so a bad key is thrown rather than logged.
            int key = (int)kv.Key;
            try
            {
                ExploreFightInfoTable row = new ExploreFightInfoTable();
                row.id = key;
                Dictionary<object, object> val = (Dictionary<object, object>)kv.Value;
                row.GroupId = (int)val["GroupId"];
                row.MiniGroupId = (int)val["MiniGroupId"];
                row.CaptainId = (int)val["CaptainId"];
                // TeamInfo converts last, so a failure here still discards the row along with its
                // already-set int columns.
                row.TeamInfo = ConvertIntArray(val["TeamInfo"]);
                result.Add(key, row);
            }
            catch (Exception e)
            {
                // The failing row is left out while the rest of the table still loads.
                Log.e("解析 ExploreFightInfoTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }
        return result;
    }
}
