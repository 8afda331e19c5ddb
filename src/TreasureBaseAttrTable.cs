/*
 * Holds one integer base value per treasure id and loads rows either from a binary stream or from
 * a parsed JSON dictionary. Parser reads a row count and then calls Deserialize once per row,
 * which must read fields in the same order Serialize writes them: id, then BaseValue. Converter
 * builds the same id-keyed dictionary from nested dictionaries, logging and skipping any row whose
 * value is missing or not a boxed int.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// 宝物基础属性信息
/// </summary>
public class TreasureBaseAttrTable : TableBase
{
    public TreasureBaseAttrTable()
    {
    }

    #region property
    /// <summary>
    /// 基础属性值
    /// </summary>
    public int BaseValue
    {
        get;
        private set;
    }
    #endregion

    #region function

    public override void Dispose()
    {

    }

    public override void Serialize(ref Stream stream)
    {
        // Serialize stores the stream first because the instance WriteInteger calls below write to
        // this.stream.
        this.stream = stream;
        WriteInteger(this.id);
        WriteInteger(BaseValue);
    }
    public override void Deserialize(Stream stream)
    {
        this.id = ReadInteger(stream);
        this.BaseValue = ReadInteger(stream);
    }
    /// <summary>
    /// parse given stream to class list
    /// </summary>
    /// <param name="stream">binary stream</param>
    /// <returns>Dictionary</returns>
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // The row count is read with ReadVariant while the fields inside each row use ReadInteger;
        // Dictionary.Add throws on a repeated id, and nothing here catches it.
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> table = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            TreasureBaseAttrTable t = new TreasureBaseAttrTable();
            t.Deserialize(stream);
            table.Add(t.id, t);
        }
        return table;
    }

    /// <summary>
    /// 利用Json格式进行转化
    /// </summary>
    /// <param name="jsonData"></param>
    /// <returns></returns>
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<object, object> data = jsonData as Dictionary<object, object>;

        Dictionary<int, TableBase> table = new Dictionary<int, TableBase>(data.Count);
        foreach (KeyValuePair<object, object> kv in data)
        {
            int id = (int)kv.Key;
            Dictionary<object, object> node = kv.Value as Dictionary<object, object>;

            try
            {
                TreasureBaseAttrTable adv = new TreasureBaseAttrTable();
                adv.id = id;
                adv.BaseValue = (int)node["BaseValue"];
                table.Add(id, adv);
            }
            catch (Exception e)
            {
                Log.e("解析 TreasureBaseAttrTable 表格失败：{0}, {1}", id, e.StackTrace);
            }
        }
        return table;
    }
    #endregion
}
