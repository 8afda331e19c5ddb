/*
 * Maps each id to a list of fragment ids, loaded from a binary stream or from a parsed JSON
 * dictionary. A row is written as the id, a variant-encoded count and then that many integers, and
 * Deserialize reads the same layout back. Parser and Converter both produce a dictionary keyed by
 * row id, and Converter logs and drops rows it cannot read.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// 宝物装备碎片部件数组表
/// </summary>
public class TreasureFragmentArrayTable : TableBase
{
    public TreasureFragmentArrayTable()
    {
    }

    #region property
    /// <summary>
    /// 碎片id列表
    /// </summary>
    public List<int> Fragments
    {
        get;
        private set;
    }
    #endregion

    #region function

    public override void Dispose()
    {
        if (Fragments != null)
        {
            Fragments.Clear();
        }
        Fragments = null;
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        this.WriteInteger(id);
        // A null list is written as count 0, so after a round trip it comes back as an empty list
        // rather than null.
        int count = (Fragments == null ? 0 : Fragments.Count);
        WriteVariant(ref stream, count);
        for (int i = 0; i < count; ++i)
        {
            WriteInteger(Fragments[i]);
        }
    }
    public override void Deserialize(Stream stream)
    {
        this.id = ReadInteger(stream);
        int count = ReadVariant(stream);
        // Reusing an existing list keeps Deserialize callable on a row that was already filled,
        // and the list is cleared so old ids are not kept. Example: a row holding [5, 6] that
        // reads count 1 and value 9 ends with [9].
        if (Fragments == null)
        {
            Fragments = new List<int>(count);
        }
        else
        {
            Fragments.Clear();
        }
        for (int i = 0; i < count; ++i)
        {
            int t = TableBase.ReadInteger(stream);
            Fragments.Add(t);
        }
    }
    /// <summary>
    /// parse given stream to class list
    /// </summary>
    /// <param name="stream">binary stream</param>
    /// <returns>Dictionary</returns>
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> table = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            TreasureFragmentArrayTable t = new TreasureFragmentArrayTable();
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
                TreasureFragmentArrayTable adv = new TreasureFragmentArrayTable();
                adv.id = id;
                List<object> fragments = (List<object>)node["Fragments"];
                // adv was just constructed, so Fragments is null and a new list sized to the JSON
                // list is created here.
                if (adv.Fragments == null)
                {
                    adv.Fragments = new List<int>(fragments.Count);
                }
                else
                {
                    adv.Fragments.Clear();
                }
                for (int i = 0; i < fragments.Count; ++i)
                {
                    // Each element must be a boxed int; any other boxed type throws
                    // InvalidCastException, which the catch below turns into a logged, skipped
                    // row.
                    int fragmentId = (int)fragments[i];
                    adv.Fragments.Add(fragmentId);
                }
                table.Add(id, adv);
            }
            catch (Exception e)
            {
                Log.e("解析 TreasureFragmentArrayTable 表格失败：{0}, {1}", id, e.StackTrace);
            }
        }
        return table;
    }

    #endregion
}
