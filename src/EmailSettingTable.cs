/*
 * Holds, for each mail type id, a dictionary from mail number to that mail's texts, lifetime and
 * reward. Rows come either from parsed source dictionaries through Converter or from the binary
 * form, where Parser reads a table count and then each table through Deserialize. Serialize writes
 * exactly what Deserialize reads: the id, an entry count, then each key followed by its struct's
 * five columns. Because of this, the two methods and the struct's own pair must change together.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Mail texts and rewards of one mail type ("email_setting"), keyed by mail number.
/// </summary>
public class EmailSettingTable : TableBase
{
    /// <summary>
    /// One mail: its default texts, its lifetime in hours and its reward.
    /// </summary>
    public struct stEmailSerttingItem
    {
        public string Subject;
        public string Content;
        public string Sender;
        public int EndTime;
        public ItemData[] Reward;

        /// <summary>
        /// Writes the columns in the order Deserialize reads them; a null Reward goes out as an
        /// empty array, so SerializeArray is never handed null.
        /// </summary>
        public void Serialize(ref Stream stream)
        {
            TableBase.WriteString(ref stream, Subject);
            TableBase.WriteString(ref stream, Content);
            TableBase.WriteString(ref stream, Sender);
            TableBase.WriteInteger(ref stream, EndTime);
            ItemData.SerializeArray(ref stream, Reward ?? new ItemData[0]);
        }

        public void Deserialize(Stream stream)
        {
            Subject = TableBase.ReadString(stream);
            Content = TableBase.ReadString(stream);
            Sender = TableBase.ReadString(stream);
            EndTime = TableBase.ReadInteger(stream);
            Reward = ItemData.DeserializeArray(stream);
        }

        /// <summary>
        /// Each column is cast straight from the source, so a missing key or a value of another
        /// type throws; Converter catches that and drops the whole mail type.
        /// </summary>
        public static stEmailSerttingItem Parse(Dictionary<object, object> jsonObj)
        {
            stEmailSerttingItem row = new stEmailSerttingItem();
            row.Subject = (string)jsonObj["Subject"];
            row.Content = (string)jsonObj["Content"];
            row.Sender = (string)jsonObj["Sender"];
            row.EndTime = (int)jsonObj["EndTime"];
            row.Reward = ItemData.ParseArray(jsonObj["Reward"]);
            return row;
        }
    }

    /// <summary>
    /// Null after Dispose, in which case Serialize writes a count of 0 and no entries.
    /// </summary>
    public Dictionary<int, stEmailSerttingItem> Items { get; private set; }

    public override void Dispose()
    {
        Items = null;
    }

    /// <summary>
    /// Writes the id, then the columns in the order Deserialize reads them.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(ref stream, id);
        int ItemsCount = Items == null ? 0 : Items.Count;
        // The count comes before the entries so Deserialize can size the dictionary and knows how
        // many key and struct pairs follow.
        WriteVariant(ref stream, ItemsCount);
        if (Items != null)
        {
            foreach (var pair in Items)
            {
                WriteInteger(ref stream, pair.Key);
                pair.Value.Serialize(ref stream);
            }
        }
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        int ItemsCount = ReadVariant(stream);
        // Replaces Items outright; a key repeated in the stream makes Add throw.
        Items = new Dictionary<int, stEmailSerttingItem>(ItemsCount);
        for (int i = 0; i < ItemsCount; ++i)
        {
            int key = ReadInteger(stream);
            stEmailSerttingItem item = new stEmailSerttingItem();
            item.Deserialize(stream);
            Items.Add(key, item);
        }
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // Tables follow the count back to back with no separators, so one misread column shifts
        // every later table.
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            EmailSettingTable table = new EmailSettingTable();
            table.Deserialize(stream);
            result.Add(table.id, table);
        }
        return result;
    }

    /// <summary>
    /// Each row of the source is the Items collection itself. A malformed row is logged and
    /// skipped.
    /// </summary>
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            // A null source gives null rather than an empty dictionary.
            return null;
        }
        Dictionary<object, object> table = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(table.Count);
        foreach (KeyValuePair<object, object> kv in table)
        {
            // The key cast runs outside the try, so a non-int key leaves Converter with an
            // exception instead of a log entry.
            int key = (int)kv.Key;
            try
            {
                EmailSettingTable row = new EmailSettingTable();
                row.id = key;
                Dictionary<object, object> ItemsDict = (Dictionary<object, object>)kv.Value;
                row.Items = new Dictionary<int, stEmailSerttingItem>(ItemsDict.Count);
                // result.Add runs only after every mail parses, so a failed mail type never
                // appears in the result, even partly.
                foreach (var pair in ItemsDict)
                    row.Items.Add((int)pair.Key, stEmailSerttingItem.Parse((Dictionary<object, object>)pair.Value));
                result.Add(key, row);
            }
            catch (Exception e)
            {
                Log.e("解析 EmailSettingTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }
        return result;
    }
}
