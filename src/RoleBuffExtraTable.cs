/*
 * Maps an id to one Extra string, stored on a stream as the id followed by the string. Parser
 * builds records from a counted run in a stream, and Converter builds them from a dictionary of
 * rows keyed by id.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 获取Extra属性表
/// </summary>
public class RoleBuffExtraTable : TableBase
{
    public RoleBuffExtraTable()
    {
    }
    public string Extra
    {
        get;
        private set;
    }

    public override void Dispose()
    {
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;

        this.WriteInteger(id);
        this.WriteString(Extra);
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        // Must read in the same order Serialize writes: the id first, then Extra.
        Extra = ReadString(stream);
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            RoleBuffExtraTable t = new RoleBuffExtraTable();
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
        Dictionary<object, object> jsonDic = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(jsonDic.Count);
        foreach (KeyValuePair<object, object> rawInfo in jsonDic)
        {
            // The key and row casts are outside the try and throw out of Converter; failures
            // inside it log and skip only that row.
            int id = (int)rawInfo.Key;
            Dictionary<object, object> rawValues = (Dictionary<object, object>)rawInfo.Value;
            try
            {
                RoleBuffExtraTable t = new RoleBuffExtraTable();
                t.id = id;
				// A stored null stays null; a missing key or a non-string value throws and drops
				// the row.
				t.Extra = (string)rawValues["Extra"];
                result.Add(id, t);
            }
            catch (Exception exp)
            {
                Log.e("解析 RoleBuffTable 表格失败：{0}, {1}", id, exp.StackTrace);
            }
        }
        return result;
    }
}
