/*
 * Holds one help screen row of two strings, the content and a name. Parser reads a row count and
 * then each row from a stream, and Converter builds rows from named JSON fields.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;

/// <summary>
/// 帮助界面数据表
/// </summary>
public class HelpInfoTable : TableBase {

    #region 公共屬性

    /// <summary>
    /// 帮助介绍内容
    /// </summary>
    public string Content { get; private set; }

    /// <summary>
    /// 名称
    /// </summary>
    public string Description { get; private set; }

    #endregion
    
    #region 函數

    /// <summary>
    /// The row holds only strings, so there is nothing to release.
    /// </summary>
    public override void Dispose() { }

    /// <summary>
    /// Writes the id, Content and Description, and Deserialize must read them in that same order.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;

        this.WriteInteger(id);
        this.WriteString(Content);
        this.WriteString(Description);
    }

    public override void Deserialize(Stream stream)
    {
        id = TableBase.ReadInteger(stream);
        Content = TableBase.ReadString(stream);
        Description = TableBase.ReadString(stream);
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = TableBase.ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; i++)
        {
            HelpInfoTable cell = new HelpInfoTable();
            cell.Deserialize(stream);
            result.Add(cell.id, cell);
        }
        return result;
    }

    /// <summary>
    /// A null input returns null. A missing Content or Description key throws KeyNotFoundException,
    /// which the catch logs with the row id before skipping that row.
    /// </summary>
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }

        var list = (Dictionary<object, object>)jsonData;
        var result = new Dictionary<int, TableBase>(list.Count);
        foreach (var pair in list)
        {
            int key = (int)pair.Key;
            var value = (Dictionary<object, object>)pair.Value; ;

            try
            {
                HelpInfoTable data = new HelpInfoTable();
                data.id = key;

                data.Content = (string)value["Content"];
                data.Description = (string)value["Description"];

                result.Add(key, data);
            }
            catch (Exception e)
            {
                Log.e("解析 HelpInfoTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }

        return result;
    }

    #endregion
}
