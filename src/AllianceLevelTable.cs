/*
 * Holds one row of the alliance level table: id, Exp, MaxDevote, MaxMemberNum, a Scene string and
 * devotes, a list of integer lists. Serialize writes the scalars and then devotes as an outer
 * variant count. Each inner list follows with its own variant count and its integers. Deserialize
 * reads that exact sequence back. Parser reads a variant row count and rows keyed by id, and
 * Converter builds the same rows from a dictionary that maps each entry id to its fields.
 */
using System.Collections.Generic;
using System;
using System.IO;

/// <summary>
/// 公会等级表
/// </summary>
public class AllianceLevelTable : TableBase
{
    /// <summary>
    /// 等级上限
    /// </summary>
    public int Exp { get; private set; }

    /// <summary>
    /// 贡献上限
    /// </summary>
    public int MaxDevote { get; private set; }

    /// <summary>
    /// 会员上限
    /// </summary>
    public int MaxMemberNum { get; private set; }

    /// <summary>
    /// 场景地编
    /// </summary>
    public string Scene { get; private set; }

    /// <summary>
    /// 贡献时间表
    /// </summary>
    public List<List<int>> devotes { get; private set; }

    /// <summary>
    /// 内存回收
    /// </summary>
    public override void Dispose()
    {
        if (devotes != null)
        {
            // Inner lists are cleared one by one, skipping null ones, before the outer list is
            // cleared and dropped.
            for (int i = 0; i < devotes.Count; i++) { if (devotes[i] != null) { devotes[i].Clear(); } }
            devotes.Clear();
            devotes = null;
        }
    }

    /// <summary>
    /// 序列化
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;

        WriteInteger(id);
        WriteInteger(Exp);
        WriteInteger(MaxDevote);
        WriteInteger(MaxMemberNum);
        WriteString(Scene);
        // A null outer list writes 0, and a null inner list also writes 0 and reads back as an
        // empty list. For [[1, 2], [3]] the stream gets 2, 2, 1, 2, 1, 3, with the counts as
        // variants and the values as integers.
        int devotesCount = devotes == null ? 0 : devotes.Count; WriteVariant(ref stream, devotesCount);
        for (int j = 0; j < devotesCount; j++)
        {
            List<int> value = devotes[j];
            int valueCount = value == null ? 0 : value.Count; WriteVariant(ref stream, valueCount);
            for (int i = 0; i < valueCount; i++) { WriteInteger(value[i]); }
        }
    }

    /// <summary>
    /// 解析
    /// </summary>
    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        Exp = ReadInteger(stream);
        MaxDevote = ReadInteger(stream);
        MaxMemberNum = ReadInteger(stream);
        Scene = ReadString(stream);
        int devotesCount = ReadVariant(stream);
        // Deserialize always builds new lists sized by the stored counts, replacing any earlier
        // devotes.
        devotes = new List<List<int>>(devotesCount);
        for (int j = 0; j < devotesCount; j++)
        {
            int valueCount = ReadVariant(stream);
            List<int> values = new List<int>(valueCount);
            for (int i = 0; i < valueCount; i++) { values.Add(ReadInteger(stream)); }
            devotes.Add(values);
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
            AllianceLevelTable v = new AllianceLevelTable();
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
                AllianceLevelTable v = new AllianceLevelTable();
                v.id = entryID;

                v.Exp = (int)fields["Exp"];
                v.MaxDevote = (int)fields["MaxDevote"];
                v.MaxMemberNum = (int)fields["MaxMemberNum"];
                // Scene goes through ToString, so any non-null value is accepted. A null value
                // throws, and the entry is logged and skipped.
                v.Scene = fields["Scene"].ToString();
                List<object> devotesList = fields["devotes"] as List<object>;
                v.devotes = new List<List<int>>(devotesList.Count);
                for (int devotesIndex = 0; devotesIndex < devotesList.Count; devotesIndex++)
                {
                    // Each inner element must itself be a list of boxed ints. A null or non-list
                    // element makes Count throw, and the whole entry is logged and skipped.
                    List<object> _devoteval = devotesList[devotesIndex] as List<object>;
                    List<int> _devoteList = new List<int>(_devoteval.Count);
                    for (int _devoteIndex = 0; _devoteIndex < _devoteval.Count; _devoteIndex++) { _devoteList.Add((int)_devoteval[_devoteIndex]); }
                    v.devotes.Add(_devoteList);
                }
                container.Add(entryID, v);
            }
            catch (Exception e)
            {
                Log.e("解析 AllianceLevelTable 表格失败：{0}, {1}", entryID, e.StackTrace);
            }
        }
        return container;
    }
}
