/*
 * Holds rows whose data maps a level to settings made of a buff description, a scene type and a
 * list of buff IDs. Rows come from JSON through Converter, or from a binary stream through Parser
 * and Deserialize, and Serialize writes the layout that Deserialize reads back. Translate replaces
 * each stored description with the string MLManager.GetString returns for it, so it has to run
 * after data is filled.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class YuanZhengShipInfoTable : TableBase
{
    /// <summary>
    /// Key：等级
    /// </summary>
    public Dictionary<int, stYuanZhengShipInfoParam> data;

    public YuanZhengShipInfoTable()
    {
    }

    public override void Dispose()
    {
        if (data != null)
        {
            foreach (var param in data)
            {
                param.Value.Dispose();
            }
            data.Clear();
            data = null;
        }
    }

    /// <summary>
    /// Layout: row id, a variant entry count, then each level key followed by that entry's
    /// description, scene type and buff ID list.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        this.WriteInteger(id);

        int paramCount = data != null ? data.Count : 0;
        WriteVariant(ref stream, paramCount);
        // With no entries, only the count 0 is written.
        if (paramCount > 0)
        {
            foreach (var kv in data)
            {
                this.WriteInteger(kv.Key);
                kv.Value.Serialize(ref stream);
            }
        }
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);

        int paramCount = ReadVariant(stream);
        // A new dictionary replaces any existing one on every call.
        data = new Dictionary<int, stYuanZhengShipInfoParam>(paramCount);
        for (int i = 0; i < paramCount; ++i)
        {
            int key = ReadInteger(stream);
            stYuanZhengShipInfoParam param = new stYuanZhengShipInfoParam();
            param.Deserialize(stream);
            // A repeated level key in the stream throws from Add.
            data.Add(key, param);
        }
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);

        for (int i = 0; i < count; i++)
        {
            YuanZhengShipInfoTable table = new YuanZhengShipInfoTable();
            table.Deserialize(stream);
            result.Add(table.id, table);
        }

        return result;
    }

    /// <summary>
    /// Root maps row id to a row keyed by level, and each level value is filled by Parse. Any
    /// failure is logged and drops that whole row while the other rows continue.
    /// </summary>
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<object, object> root = (Dictionary<object, object>)jsonData;

        Dictionary<int, TableBase> dictTable = new Dictionary<int, TableBase>(root.Count);
        foreach (KeyValuePair<object, object> pair in root)
        {
            int key = (int)pair.Key;
            Dictionary<object, object> row = (Dictionary<object, object>)pair.Value;
            try
            {
                YuanZhengShipInfoTable table = new YuanZhengShipInfoTable();
                table.id = key;
                table.data = new Dictionary<int, stYuanZhengShipInfoParam>();
                foreach (KeyValuePair<object, object> valuePair in row)
                {
                    int levelKey = (int)valuePair.Key;
                    Dictionary<object, object> value = valuePair.Value as Dictionary<object, object>;
                    stYuanZhengShipInfoParam param = new stYuanZhengShipInfoParam();
                    param.Parse(value);
                    table.data.Add(levelKey, param);
                }

                dictTable.Add(key, table);
            }
            catch (System.Exception e)
            {
                Log.e("解析 YuanZhengShipInfoTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }

        return dictTable;
    }

    public override void Translate()
    {
        // stYuanZhengShipInfoParam is a struct, so the value read from the dictionary is a copy,
        // and changing it does not change data. The updated copies go into a new dictionary that
        // then replaces data, which also avoids writing into data while it is being enumerated.
        Dictionary<int, stYuanZhengShipInfoParam> tempData = new Dictionary<int, stYuanZhengShipInfoParam>();
        foreach (KeyValuePair<int, stYuanZhengShipInfoParam> valuePair in data)
        {
            stYuanZhengShipInfoParam param = valuePair.Value;
            param.BuffDescription = MLManager.GetString(param.BuffDescription);
            tempData[valuePair.Key] = param;
        }
        data = tempData;
    }

    /// <summary>
    /// 元征 战船信息表参数结构
    /// </summary>
    public struct stYuanZhengShipInfoParam
    {
        /// <summary>
        /// buff描述
        /// </summary>
        public string BuffDescription;
        /// <summary>
        /// 场景类型
        /// </summary>
        public int SceneType;
        /// <summary>
        /// Buff ID List
        /// </summary>
        public List<int> BuffIDList;

        public void Dispose()
        {
            if (BuffIDList != null)
            {
                BuffIDList.Clear();
            }
            BuffIDList = null;
        }

        /// <summary>
        /// The field order must match Deserialize: description, scene type, variant count, then
        /// each buff ID. A null list is written as count 0.
        /// </summary>
        public void Serialize(ref Stream stream)
        {
            WriteString(ref stream, BuffDescription);
            WriteInteger(ref stream, SceneType);
            int count = BuffIDList == null ? 0 : BuffIDList.Count;
            WriteVariant(ref stream, count);
            for (int i = 0; i < count; ++i)
            {
                WriteInteger(ref stream, BuffIDList[i]);
            }
        }

        public void Deserialize(Stream stream)
        {
            BuffDescription = ReadString(stream);
            SceneType = ReadInteger(stream);
            int count = ReadVariant(stream);
            BuffIDList = new List<int>(count);
            for (int i = 0; i < count; ++i)
            {
                BuffIDList.Add(ReadInteger(stream));
            }
        }

        /// <summary>
        /// Indexing a missing key or casting a value of another type throws here, and the try block
        /// in Converter handles it.
        /// </summary>
        public void Parse(Dictionary<object, object> jsonObj)
        {
            BuffDescription = (string)jsonObj["buffDescription"];
            SceneType = (int)jsonObj["scene_type"];
            List<object> values = jsonObj["buffIDList"] as List<object>;
            BuffIDList = new List<int>(values.Count);
            for (int i = 0; i < values.Count; ++i)
            {
                BuffIDList.Add((int)values[i]);
            }
        }
    }
}
