/*
 * Holds one record as an id plus a three-level nested list of integers, and moves it between a
 * binary stream, a parsed dictionary tree and memory. Parser reads a record count and hands the
 * same stream to Deserialize once per record, so records sit back to back in the layout Serialize
 * writes: the id, then a length prefix before each list level followed by its contents. Converter
 * builds the same records from a dictionary keyed by id whose values are lists of lists of lists
 * of boxed ints. Dispose empties every level and drops the outer list.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 球球表
/// </summary>
public class RoleBallTable : TableBase
{
    public RoleBallTable()
    {
    }
    /// <summary>
    /// Indexed as data[i][j][k]; null until Deserialize or Converter fills it, and null again after
    /// Dispose.
    /// </summary>
    public List<List<List<int>>> data
    {
        get;
        private set;
    }

    public override void Dispose()
    {
        if (data != null)
        {
            // Innermost lists are cleared first, then each middle list, then the outer one, so any
            // caller still holding one of these lists sees it empty.
            for (int i = 0, length = data.Count; i < length; ++i)
            {
                List<List<int>> l1 = data[i];
                for (int j = 0, length2 = l1.Count; j < length2; ++j)
                {
                    l1[j].Clear();
                }
                l1.Clear();
            }
            data.Clear();
            data = null;
        }
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;

        this.WriteInteger(id);
        // A null data is written as length 0, so Deserialize reads it back as an empty list rather
        // than null. Example: data [[[1,2],[3]]] writes id, 1, 2, 2, 1, 2, 1, 3, which is each
        // list's count followed by its contents.
        int dataLength = data == null ? 0 : data.Count;
        WriteVariant(ref this.stream, dataLength);
        for (int i = 0; i < dataLength; ++i)
        {
            List<List<int>> l1 = data[i];
            int l1Length = l1.Count;
            WriteVariant(ref this.stream, l1Length);
            for (int j = 0; j < l1Length; ++j)
            {
                List<int> l2 = l1[j];
                int l2Length = l2.Count;
                WriteVariant(ref this.stream, l2Length);
                for (int k = 0; k < l2Length; ++k)
                {
                    this.WriteInteger(l2[k]);
                }
            }
        }
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        int dataLength = ReadVariant(stream);
        if (data == null)
        {
            data = new List<List<List<int>>>(dataLength);
        }
        else
        {
            data.Clear();
        }
        for (int i = 0; i < dataLength; ++i)
        {
            int l1Length = ReadVariant(stream);
            List<List<int>> l1 = new List<List<int>>(l1Length);
            for (int j = 0; j < l1Length; ++j)
            {
                int l2Length = ReadVariant(stream);
                List<int> l2 = new List<int>(l2Length);
                for (int k = 0; k < l2Length; ++k)
                {
                    int item = ReadInteger(stream);
                    l2.Add(item);
                }
                l1.Add(l2);
            }
            data.Add(l1);
        }
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // Dictionary.Add throws on a repeated id, and Parser does not catch it.
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            RoleBallTable t = new RoleBallTable();
            t.Deserialize(stream);
            result.Add(t.id, t);
        }
        return result;
    }

    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }
        // These casts sit outside the try, so a key that is not a boxed int or a value that is not
        // a List<object> throws out of Converter; failures inside the try, such as an element
        // boxed as long, log the id and leave only that record out.
        Dictionary<object, object> jsonDic = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(jsonDic.Count);
        foreach (KeyValuePair<object, object> rawInfo in jsonDic)
        {
            int id = (int)rawInfo.Key;
            List<object> rawValues = (List<object>)rawInfo.Value;
            try
            {
                RoleBallTable t = new RoleBallTable();
                t.id = id;
                if (t.data == null)
                {
                    t.data = new List<List<List<int>>>(rawValues.Count);
                }
                else
                {
                    t.data.Clear();
                }
                for (int i = 0; i < rawValues.Count; ++i)
                {
                    List<object> l1 = (List<object>)rawValues[i];
                    List<List<int>> l1Result = new List<List<int>>(l1.Count);
                    for (int j = 0; j < l1.Count; ++j)
                    {
                        List<object> l2 = (List<object>)l1[j];
                        List<int> l2Result = new List<int>(l2.Count);
                        for (int k = 0; k < l2.Count; ++k)
                        {
                            int item = (int)l2[k];
                            l2Result.Add(item);
                        }
                        l1Result.Add(l2Result);
                    }
                    t.data.Add(l1Result);
                }
                result.Add(id, t);
            }
            catch (Exception exp)
            {
                Log.e("解析 RoleBallTable 表格失败：{0}, {1}", id, exp.StackTrace);
            }
        }
        return result;
    }
}
