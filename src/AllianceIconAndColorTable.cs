/*
 * Holds one row of alliance icon and area color entries: an id, an integer type and a string
 * value. Parser reads a variant row count and then, for each row, id, EntryType and EntryValue in
 * the order Serialize writes them. Converter fills the same rows from a dictionary that maps each
 * entry id to entry_type and entry_value fields.
 */
using System.Collections.Generic;
using System;
using System.IO;

/// <summary>
/// 工会图标和区域颜色
/// </summary>
public class AllianceIconAndColorTable : TableBase
{
    /// <summary>
    /// 类型
    /// </summary>
    public int EntryType { get; private set; }

    /// <summary>
    /// 值
    /// </summary>
    public string EntryValue { get; private set; }

    /// <summary>
    /// 内存回收
    /// </summary>
    public override void Dispose()
    {

    }

    /// <summary>
    /// 序列化
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        // WriteInteger and WriteString take no stream argument, so the target stream is stored
        // first.
        this.stream = stream;

        WriteInteger(id);
        WriteInteger(EntryType);
        WriteString(EntryValue);
    }

    /// <summary>
    /// 解析
    /// </summary>
    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        EntryType = ReadInteger(stream);
        EntryValue = ReadString(stream);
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
            AllianceIconAndColorTable v = new AllianceIconAndColorTable();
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
                AllianceIconAndColorTable v = new AllianceIconAndColorTable();
                v.id = entryID;

                // entry_type must be a boxed int, and entry_value must be a string or null. A
                // failing cast or a missing key logs this entry and leaves it out.
                v.EntryType = (int)fields["entry_type"];
                v.EntryValue = (string)fields["entry_value"];
                container.Add(entryID, v);
            }
            catch (Exception e)
            {
                Log.e("解析 AllianceIconAndColorTable 表格失败：{0}, {1}", entryID, e.StackTrace);
            }
        }
        return container;
    }
}
