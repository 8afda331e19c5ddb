/*
 * Describes, per id, an item id and a position for a fragment part, loaded from a binary stream or
 * a parsed JSON dictionary. The binary row is three integers in the fixed order id, ItemID,
 * Position, shared by Serialize and Deserialize, and Parser reads a variant-encoded count of such
 * rows. Converter reads the ItemID and Position keys of each JSON node.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// 宝物装备碎片部件
/// </summary>
public class TreasureFragmentTable : TableBase
{
    public TreasureFragmentTable()
    {
    }

    #region property
    /// <summary>
    /// 道具id
    /// </summary>
    public int ItemID
    {
        get;
        private set;
    }
    /// <summary>
    /// 位置
    /// </summary>
    public int Position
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
        // The instance writers use this.stream, so it has to be assigned before any field is
        // written.
        this.stream = stream;
        this.WriteInteger(id);
        this.WriteInteger(ItemID);
        this.WriteInteger(Position);
    }
    public override void Deserialize(Stream stream)
    {
        this.id = ReadInteger(stream);
        this.ItemID = ReadInteger(stream);
        this.Position = ReadInteger(stream);
    }
    /// <summary>
    /// parse given stream to class list
    /// </summary>
    /// <param name="stream">binary stream</param>
    /// <returns>Dictionary</returns>
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // Rows are read back to back with no separators, so the stream must be positioned at the
        // count that precedes them.
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> table = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            TreasureFragmentTable t = new TreasureFragmentTable();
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
                TreasureFragmentTable adv = new TreasureFragmentTable();
                adv.id = id;
                // Both casts unbox directly, so a value parsed as another numeric type throws and
                // the row is logged and omitted; a missing key does the same through
                // KeyNotFoundException.
                adv.ItemID = (int)node["ItemID"];
                adv.Position = (int)node["Position"];
                table.Add(id, adv);
            }
            catch (Exception e)
            {
                Log.e("解析 TreasureFragmentTable 表格失败：{0}, {1}", id, e.StackTrace);
            }
        }
        return table;
    }
    #endregion
}
