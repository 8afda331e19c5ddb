/*
 * Holds, per row id, an ordered list of integers and moves rows between a binary stream, a
 * parsed-JSON object graph and live instances. Parser reads a variant row count and then calls
 * Deserialize once per row, so each row's bytes must follow directly after the previous row's.
 * Serialize writes the same layout: id, variant length, then the integers. Converter builds rows
 * from a dictionary of id to integer list, and logs and drops any row whose values fail to cast.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

public class RankNpcHeroTable : TableBase
{
    public List<int> data
    {
        get;private set;
    }

    public int Count
    {
        get { return data == null ? 0 : data.Count; }
    }

    /// <summary>
    /// Returns 0 for any index outside the list, e.g. with three entries both GetItem(3) and
    /// GetItem(-1) give 0, so a stored 0 and a missing entry look alike.
    /// </summary>
    public  int  GetItem(int idx)
    {
        if (idx >= 0 && idx <= (data.Count -1))
        {
            return data[idx];
        }
        return 0;
    }

    /// <summary>
    /// Leaves data null, which Count then reports as 0 and Serialize writes as an empty list.
    /// </summary>
    [NoToLua]
    public override void Dispose()
    {
        if(data != null)
        {
            data.Clear();
        }
        data = null;
    }

    [NoToLua]
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;

        // 序列化ID
        this.WriteInteger(id);

        // 序列化data
        int dataLen = data == null ? 0 : data.Count;
        // The length goes out as a variant while the elements use WriteInteger; Deserialize reads
        // with ReadVariant then ReadInteger, so both sides must change together.
        TableBase.WriteVariant(ref this.stream, dataLen);
        for (int _iter1 = 0; _iter1 < dataLen; _iter1++)
        {
            int dataArrayElement = data[_iter1];
            this.WriteInteger(dataArrayElement);
        }

    }

    [NoToLua]
    public override void Deserialize(Stream stream)
    {
        // 反序列化ID
        this.id = TableBase.ReadInteger(stream);

        // 反序列化data
        int dataLen = TableBase.ReadVariant(stream);
        // A reused instance keeps its list object and is emptied first, while a fresh one gets a
        // list sized to the read length.
        if (data == null)
        {
            data = new List<int>(dataLen);
        }
        else
        {
            data.Clear();
        }

        for (int _iter1 = 0; _iter1 < dataLen; _iter1++)
        {
            int dataArrayElement = TableBase.ReadInteger(stream);
            data.Add(dataArrayElement);
        }

    }

    [NoToLua]
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = TableBase.ReadVariant(stream);
        Dictionary<int, TableBase> datas = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            RankNpcHeroTable data = new RankNpcHeroTable();
            data.Deserialize(stream);
            // Dictionary.Add throws on a repeated id and nothing here catches it, so a duplicate
            // id in the stream stops the whole parse.
            datas.Add(data.id, data);
        }
        return datas;
    }

    [NoToLua]
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<object, object> allData = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> datas = new Dictionary<int, TableBase>(allData.Count);
        foreach (var pair in allData)
        {
            // Unboxing needs the exact boxed type: a key or element boxed as long instead of int
            // throws InvalidCastException, which the catch turns into a logged, skipped row while
            // later rows still load.
            int tableID = (int)pair.Key;
            List<object> serverData = (List<object>)pair.Value;
            
            try
            {
            RankNpcHeroTable data = new RankNpcHeroTable();

                // 解析ID
                data.id = tableID;

                // 解析data
                if (data.data == null)
                {
                    data.data = new List<int>(serverData.Count);
                }
                else
                {
                    data.data.Clear();
                }
                for (int _iter2 = 0; _iter2 < serverData.Count; _iter2++)
                {
                    int dataArrayElement = (int)serverData[_iter2];
                    data.data.Add(dataArrayElement);
                }

            datas.Add(tableID, data);

            }
            catch (Exception exp)
            {
                Log.e("解析 RankNpcHeroTable 表格失败：{0}, {1}", tableID, exp.StackTrace);
            }
        }

        return datas;
    }
}
