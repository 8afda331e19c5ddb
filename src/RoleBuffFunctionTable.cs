/*
 * Stores, per id, an ordered list of parameter entries, each holding a type code, a description
 * string, a value and a percentage. Serialize writes the id, a length prefix, and then the four
 * fields of each entry in turn; Deserialize reads them back in the same order and reuses the list
 * if one exists. Parser loads a counted run of records from a stream. Converter builds records
 * from a dictionary whose values are lists of per-entry dictionaries.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 角色buff功能表
/// </summary>
public class RoleBuffFunctionTable : TableBase
{
    /// <summary>
    /// Because this is a value type, data[i] returns a copy, so setting a property on it does not
    /// change the stored entry; replace the element instead.
    /// </summary>
    public struct stRBFunParam
    {
        public int BuffFuctionType
        {
            get;
            set;
        }
        public string Description
        {
            get;
            set;
        }
        public int Value
        {
            get;
            set;
        }

        public int AddPercent
        {
            get;
            set;
        }
    }
    public RoleBuffFunctionTable()
    {
    }
    public List<stRBFunParam> data
    {
        get;
        private set;
    }

    public override void Dispose()
    {
        if (data != null)
        {
            data.Clear();
        }
        // data is set to null even when it already was, so a later Serialize writes a zero-length
        // list.
        data = null;
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;

        this.WriteInteger(id);
        int dataLength = data == null ? 0 : data.Count;
        WriteVariant(ref this.stream, dataLength);
        for (int i = 0; i < dataLength; ++i)
        {
            stRBFunParam v = data[i];
            // The four fields are written in the order Deserialize reads them; changing only one
            // side shifts every later field and entry.
            this.WriteInteger(v.BuffFuctionType);
            this.WriteString(v.Description);
            this.WriteInteger(v.Value);
            this.WriteInteger(v.AddPercent);
        }
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        int dataLength = ReadVariant(stream);
        if (data == null)
        {
            data = new List<stRBFunParam>(dataLength);
        }
        else
        {
            data.Clear();
        }
        for (int i = 0; i < dataLength; ++i)
        {
            stRBFunParam item = new stRBFunParam();
            item.BuffFuctionType = ReadInteger(stream);
            item.Description = ReadString(stream);
            item.Value = ReadInteger(stream);
            item.AddPercent = ReadInteger(stream);
            data.Add(item);
        }
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            RoleBuffFunctionTable t = new RoleBuffFunctionTable();
            t.Deserialize(stream);
            // A repeated id makes Dictionary.Add throw, and Parser does not catch it.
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
            int id = (int)rawInfo.Key;
            List<object> rawValues = (List<object>)rawInfo.Value;
            try
            {
                RoleBuffFunctionTable t = new RoleBuffFunctionTable();
                t.id = id;
                // A new instance has data set to null, so this branch allocates a list sized to
                // the number of entries.
                if (t.data == null)
                {
                    t.data = new List<stRBFunParam>(rawValues.Count);
                }
                else
                {
                    t.data.Clear();
                }
                for (int i = 0; i < rawValues.Count; ++i)
                {
                    Dictionary<object, object> item = (Dictionary<object, object>)rawValues[i];
                    stRBFunParam p = new stRBFunParam();
                    p.BuffFuctionType = (int)item["BuffFuctionType"];
                    p.Description = (string)item["Description"];
                    p.Value = (int)item["Value"];
                    // AddPercent is the only optional field and defaults to 0. BuffFuctionType,
                    // Description and Value must be present, and one bad entry drops the whole
                    // record with a log line.
                    if (item.ContainsKey("AddPercent"))
                    {
                        p.AddPercent = (int)item["AddPercent"];
                    }
                    else
                    {
                        p.AddPercent = 0;
                    }
                    t.data.Add(p);
                }
                result.Add(id, t);
            }
            catch (Exception exp)
            {
                Log.e("解析 RoleBuffFunctionTable 表格失败：{0}, {1}", id, exp.StackTrace);
            }
        }
        return result;
    }
}
