/*
 * Holds one row of alliance scene settings: an id and a map from key to a struct with duration,
 * dare count, limit count, description and reward. The struct has no stream methods, so Serialize
 * and Deserialize handle its five fields inline after each integer key. The order is
 * ContinuedTime, DareNumber, LimitNumber, description, reward. Parser reads a variant row count
 * and rows keyed by id. Converter builds each row by treating every field of the entry as one
 * setting.
 */
using System.Collections.Generic;
using System;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// 公会设置
/// </summary>
public class AllianceSceneSettingTable : TableBase
{
    /// <summary>
    /// LUA虚幻时需要的字段
    /// </summary>
    public Dictionary<int, allianceSceneSetting> Items { get; private set; }

    /// <summary>
    /// 内存回收
    /// </summary>
    public override void Dispose()
    {
        // Clearing is enough here because the struct values hold only integers and a string.
        if (Items != null)
        {
            Items.Clear();
            Items = null;
        }
    }

    /// <summary>
    /// 序列化
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;

        WriteInteger(id);
        // A null map writes a count of 0 and reads back as an empty map. Entries follow in
        // dictionary enumeration order, with each key written before its fields.
        int dataCount = Items == null ? 0 : Items.Count;
        WriteVariant(ref stream, dataCount);
        if (Items != null)
        {
            foreach (KeyValuePair<int, allianceSceneSetting> kvp in Items)
            {
                WriteInteger(kvp.Key);
                // The field order here must match the reads in Deserialize exactly.
                allianceSceneSetting value = kvp.Value;
                WriteInteger(value.ContinuedTime);
                WriteInteger(value.DareNumber);
                WriteInteger(value.LimitNumber);
                WriteString(value.description);
                WriteInteger(value.reward);
            }
        }
    }

    /// <summary>
    /// 解析
    /// </summary>
    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        // Items
        int dataCount = ReadVariant(stream);
        // A new map sized from the count replaces any earlier one.
        Items = new Dictionary<int, allianceSceneSetting>(dataCount);
        for (int i = 0; i < dataCount; ++i)
        {
            int key = ReadInteger(stream);
            // The struct is filled completely before Add copies it into the map. Changing a struct
            // after Add would not affect the stored copy.
            allianceSceneSetting value = new allianceSceneSetting();
            value.ContinuedTime = ReadInteger(stream);
            value.DareNumber = ReadInteger(stream);
            value.LimitNumber = ReadInteger(stream);
            value.description = ReadString(stream);
            value.reward = ReadInteger(stream);
            Items.Add(key, value);
        }
    }

    /// <summary>
    /// 通用解析器
    /// </summary>
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // Rows are keyed by id, and a repeated id makes Dictionary.Add throw.
        int rows = ReadVariant(stream);
        Dictionary<int, TableBase> container = new Dictionary<int, TableBase>(rows);
        for (int i = 0; i < rows; i++)
        {
            AllianceSceneSettingTable v = new AllianceSceneSettingTable();
            v.Deserialize(stream);
            container.Add(v.id, v);
        }
        return container;
    }

    /// <summary>
    /// 通用json格式转换器
    /// </summary>
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null) { return null; }
        Dictionary<object, object> data = jsonData as Dictionary<object, object>;
        Dictionary<int, TableBase> container = new Dictionary<int, TableBase>(data.Count);

        foreach (KeyValuePair<object, object> kvp in data)
        {
            int entryID = (int)kvp.Key;
            Dictionary<object, object> fields = kvp.Value as Dictionary<object, object>;
            try
            {
                AllianceSceneSettingTable v = new AllianceSceneSettingTable();
                v.id = entryID;

                // Every key in the entry's fields becomes a setting key, so each must be a boxed
                // int with a dictionary value. Otherwise the entry is logged and skipped.
                v.Items = new Dictionary<int, allianceSceneSetting>(fields.Count);
                foreach (KeyValuePair<object, object> dkvp in fields)
                {
                    int dataKey = (int)dkvp.Key;
                    Dictionary<object, object> dvalue = dkvp.Value as Dictionary<object, object>;
                    allianceSceneSetting dataValue = new allianceSceneSetting();
                    dataValue.ContinuedTime = (int)dvalue["ContinuedTime"];
                    dataValue.DareNumber = (int)dvalue["DareNumber"];
                    dataValue.LimitNumber = (int)dvalue["LimitNumber"];
                    // description goes through ToString, so non-string values are accepted, but a
                    // null value throws.
                    dataValue.description = dvalue["description"].ToString();
                    dataValue.reward = (int)dvalue["reward"];
                    v.Items.Add(dataKey, dataValue);
                }
                container.Add(entryID, v);
            }
            catch (Exception e)
            {
                Log.e("解析 AllianceSceneSettingTable 表格失败：{0}, {1}", entryID, e.StackTrace);
            }
        }
        return container;
    }

    /// <summary>
    /// Sequential layout only fixes the in-memory order of the backing fields. The stream format is
    /// set by the inline writes and reads above.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct allianceSceneSetting
    {
        public int ContinuedTime { get; set; }
        public int DareNumber { get; set; }
        public int LimitNumber { get; set; }
        public string description { get; set; }
        public int reward { get; set; }
    }
}
