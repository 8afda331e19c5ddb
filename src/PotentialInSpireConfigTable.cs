/*
 * Stores a two-level configuration map, from an outer int key to an inner int key to a struct of
 * three int collections, and moves it between a binary stream and a parsed JSON-like graph. The
 * table's Serialize writes the id, the outer count, and each outer key with its inner count. It
 * then hands each inner value to the struct's own Serialize, which writes Base, DoubleCountLimit
 * and DoubleCE in that order, and Deserialize mirrors this sequence exactly. Parser reads a row
 * count and deserializes that many tables keyed by their stored id, while Converter builds tables
 * from nested dictionaries and lists, logging and skipping any row that fails.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.InteropServices;

//========================================================
/*参数定义
Dictionary<int, Dictionary<int, stPIConfigParam>> data		数据
*/
//========================================================
public class PotentialInSpireConfigTable : TableBase
{
    public PotentialInSpireConfigTable()
: base()
{
    }

    //========================================================
    // Public Property
    //========================================================
    #region Public Property
    public Dictionary<int, Dictionary<int, stPIConfigParam>> data { get; private set; }
    #endregion // Public Property
    
    //========================================================
    // TableBase虚函数
    //========================================================
    #region TableBase
    public override void Dispose()
    {
        // The foreach yields a copy of each struct, but the lists and dictionaries that its
        // Dispose empties are the same objects the stored struct refers to. Both dictionary levels
        // are then cleared and the map is dropped.
        if (data != default(Dictionary<int, Dictionary<int, stPIConfigParam>>))
        {
            foreach (var item in data)
            {
                Dictionary<int, stPIConfigParam> value = item.Value;
                foreach (var entry in value)
                {
                    entry.Value.Dispose();
                }
                value.Clear();
            }
            data.Clear();
            data = default(Dictionary<int, Dictionary<int, stPIConfigParam>>);
        }
    }

    public override void Serialize(ref Stream stream)
    {
        // Kept for the instance WriteInteger calls; the nested struct is passed the stream
        // directly instead.
        this.stream = stream;
        WriteInteger(id);
        // data = Dictionary<int, Dictionary<int, stPIConfigParam>>
        int data_Count = null == data ? 0 : data.Count;
        // Each count comes before its entries, so Deserialize knows how many key/value pairs to
        // read at that level.
        WriteVariant(ref this.stream, data_Count);
        foreach (var data_item in data)
        {
            // Each outer entry is laid out as its key, the inner count, and then each inner key
            // followed by that struct's collections. For example, {5: {1: s}} writes the id, 1, 5,
            // 1, 1, then s.
            WriteInteger(data_item.Key);
            // Dictionary<int, stPIConfigParam>
            Dictionary<int, stPIConfigParam> data_item_Value_Value = data_item.Value;
            int data_item_Value_Count_Count = null == data_item_Value_Value ? 0 : data_item_Value_Value.Count;
            WriteVariant(ref this.stream, data_item_Value_Count_Count);
            foreach (var data_item1 in data_item_Value_Value)
            {
                WriteInteger(data_item1.Key);
                stPIConfigParam data_item1_Value_Value_Value = data_item1.Value;
                // Passes the method's own stream parameter, which is the same object just stored
                // in this.stream.
                data_item1_Value_Value_Value.Serialize(ref stream);
            }
        }
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        // data = Dictionary<int, Dictionary<int, stPIConfigParam>>
        int data_Count = ReadVariant(stream);
        // A new instance has no map yet, so one is made at the read count. A reused instance has
        // its old map emptied, so no stale keys survive the read.
        if (data == default(Dictionary<int, Dictionary<int, stPIConfigParam>>)) {
            data = new Dictionary<int, Dictionary<int, stPIConfigParam>>(data_Count);
        } else {
            data.Clear();
        }
        for (int data_i = 0; data_i < data_Count; data_i++)
        {
            int data_item_Key = ReadInteger(stream);
            // Dictionary<int, stPIConfigParam>
            int data_item_Value_Count = ReadVariant(stream);
            // Inner maps are always built fresh at the count read just before them.
            Dictionary<int, stPIConfigParam> data_item_Value = new Dictionary<int, stPIConfigParam>(data_item_Value_Count);
            for (int data_item_Value_i = 0; data_item_Value_i < data_item_Value_Count; data_item_Value_i++)
            {
                int data_item_Value_item_Key = ReadInteger(stream);
                // stPIConfigParam
                stPIConfigParam data_item_Value_item_Value;
                // The struct is a value type, so it is filled in a local before Add. Add stores a
                // copy, and later changes to the local would not reach the dictionary. A default
                // struct has null collections, so its Deserialize creates them.
                data_item_Value_item_Value = default(stPIConfigParam);
                data_item_Value_item_Value.Deserialize(stream);
                data_item_Value.Add(data_item_Value_item_Key, data_item_Value_item_Value);
            }
            // Add throws on a repeated key, so a stream with duplicate outer keys, or duplicate
            // inner keys in the loop above, fails during the read.
            data.Add(data_item_Key, data_item_Value);
        }
    }
    
    // 解析表格
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // Rows are keyed by the id each table read from the stream; a repeated id throws and stops
        // the parse.
        int rows = ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(rows);
        for (int i = 0; i < rows; i++)
        {
            PotentialInSpireConfigTable data = new PotentialInSpireConfigTable();
            data.Deserialize(stream);
            result.Add(data.id, data);
        }
        return result;
    }

    // 转换表格
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (null == jsonData)
            return null;
        Dictionary<object, object> response = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(response.Count);
        foreach (var map in response)
        {
            // The key and row casts are outside the try, so a malformed outer entry throws out of
            // Converter instead of being logged.
            int key = (int)map.Key;
            Dictionary<object, object> rowData = (Dictionary<object, object>)map.Value;
            try
            {
                PotentialInSpireConfigTable data = new PotentialInSpireConfigTable();
                data.id = key;
                if (data.data == null)
                {
                    // A new instance starts without a map, so the map is sized to the number of
                    // outer entries in this row.
                    data.data = new Dictionary<int, Dictionary<int, stPIConfigParam>>(rowData.Count);
                }
                else
                {
                    data.data.Clear();
                }
                foreach (var data_item in rowData)
                {
                    int data_item_Key = (int)data_item.Key;
                    Dictionary<object, object> data_item_Value = (Dictionary<object, object>)data_item.Value;
                    Dictionary<int, stPIConfigParam> data_item_Value_Value = new Dictionary<int, stPIConfigParam>(data_item_Value.Count);
                    foreach (var data_item1 in data_item_Value)
                    {
                        int data_item1_Key = (int)data_item1.Key;
                        Dictionary<object, object> data_item1_Value = (Dictionary<object, object>)data_item1.Value;
                        stPIConfigParam data_item1_Value_Value;
                        data_item1_Value_Value = default(stPIConfigParam);
                        // "Base" arrives as a list of int lists and is stored as a dictionary
                        // keyed by each list's position. For example, [[10,20],[30]] becomes
                        // {0:[10,20], 1:[30]}.
                        List<object> data_item1_Value_Base = (List<object>)data_item1_Value["Base"];
                        data_item1_Value_Value.Base = new Dictionary<int, List<int>>(data_item1_Value_Base.Count);
                        for (int Base_i = 0; Base_i < data_item1_Value_Base.Count; Base_i++)
                        {
                            List<object> data_item1_Value_Base_item = (List<object>)data_item1_Value_Base[Base_i];
                            List<int> Base_item = new List<int>(data_item1_Value_Base_item.Count);
                            for (int item_i = 0; item_i < data_item1_Value_Base_item.Count; item_i++)
                            {
                                // Each element is unboxed straight to int. A value boxed as
                                // another numeric type, such as long or double, throws and sends
                                // the whole row to the catch block.
                                Base_item.Add((int)data_item1_Value_Base_item[item_i]);
                            }
                            data_item1_Value_Value.Base.Add(Base_i, Base_item);
                        }
                        // DoubleCE keeps its nesting as a list of int lists, in source order.
                        List<object> data_item1_Value_DoubleCE = (List<object>)data_item1_Value["DoubleCE"];
                        data_item1_Value_Value.DoubleCE = new List<List<int>>(data_item1_Value_DoubleCE.Count);
                        for (int DoubleCE_i = 0; DoubleCE_i < data_item1_Value_DoubleCE.Count; DoubleCE_i++)
                        {
                            List<object> data_item1_Value_DoubleCE_item = (List<object>)data_item1_Value_DoubleCE[DoubleCE_i];
                            List<int> DoubleCE_item = new List<int>(data_item1_Value_DoubleCE_item.Count);
                            for (int item_i = 0; item_i < data_item1_Value_DoubleCE_item.Count; item_i++)
                            {
                                DoubleCE_item.Add((int)data_item1_Value_DoubleCE_item[item_i]);
                            }
                            data_item1_Value_Value.DoubleCE.Add(DoubleCE_item);
                        }
                        // DoubleCountLimit is a flat int list copied element by element.
                        List<object> data_item1_Value_DoubleCountLimit = (List<object>)data_item1_Value["DoubleCountLimit"];
                        data_item1_Value_Value.DoubleCountLimit = new List<int>(data_item1_Value_DoubleCountLimit.Count);
                        for (int DoubleCountLimit_i = 0; DoubleCountLimit_i < data_item1_Value_DoubleCountLimit.Count; DoubleCountLimit_i++)
                        {
                            data_item1_Value_Value.DoubleCountLimit.Add((int)data_item1_Value_DoubleCountLimit[DoubleCountLimit_i]);
                        }
                        // The struct is complete before this Add, because the dictionary keeps its
                        // own copy.
                        data_item_Value_Value.Add(data_item1_Key, data_item1_Value_Value);
                    }
                    data.data.Add(data_item_Key, data_item_Value_Value);
                }
                result.Add(key, data);
            }
            catch (Exception e)
            {
                // Any failure inside the row, including a missing "Base", "DoubleCE" or
                // "DoubleCountLimit" key, drops the whole row with its partly built map; other
                // rows still convert.
                Log.e("解析 PotentialInSpireConfigTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }
        return result;
    }
    #endregion // TableBase
    [StructLayout(LayoutKind.Sequential, Size=1)]
    public struct stPIConfigParam
    {
        public Dictionary<int, List<int>> Base { get; set; }
        public List<int> DoubleCountLimit { get; set; }
        public List<List<int>> DoubleCE { get; set; }
        public void Dispose()
        {
            // Inner lists are emptied before their container. The references reset here belong
            // only to the copy this method runs on.
            if (Base != default(Dictionary<int, List<int>>))
            {
                foreach (var item in Base)
                {
                    item.Value.Clear();
                }
                Base.Clear();
                Base = default(Dictionary<int, List<int>>);
            }
            if (DoubleCountLimit != default(List<int>))
            {
                DoubleCountLimit.Clear();
            }
            DoubleCountLimit = default(List<int>);
            if (DoubleCE != default(List<List<int>>))
            {
                for (int item_i = 0; item_i < DoubleCE.Count; item_i++)
                {
                    DoubleCE[item_i].Clear();
                }
                DoubleCE.Clear();
                DoubleCE = default(List<List<int>>);
            }
        }
        public void Serialize(ref Stream stream)
        {
            // Base = Dictionary<int, List<int>>
            int Base_Count = null == Base ? 0 : Base.Count;
            // Each collection is written as a count followed by its elements. A Base entry writes
            // its key before the list's own count, so Base {0:[7,8]} writes 1, 0, 2, 7, 8.
            WriteVariant(ref stream, Base_Count);
            foreach (var Base_item in Base)
            {
                WriteInteger(ref stream, Base_item.Key);
                // List<int>
                List<int> Base_item_Value_Value = Base_item.Value;
                int Base_item_Value_Count_Count = Base_item_Value_Value.Count;
                WriteVariant(ref stream, Base_item_Value_Count_Count);
                for (int Base_item_Value_i = 0; Base_item_Value_i < Base_item_Value_Count_Count; Base_item_Value_i++)
                {
                    WriteInteger(ref stream, Base_item_Value_Value[Base_item_Value_i]);
                }
            }
            // DoubleCountLimit = List<int>
            int DoubleCountLimit_Count = null == DoubleCountLimit ? 0 : DoubleCountLimit.Count;
            // A null DoubleCountLimit writes a count of 0 and no elements, so it reads back as an
            // empty list, not null.
            WriteVariant(ref stream, DoubleCountLimit_Count);
            for (int DoubleCountLimit_i = 0; DoubleCountLimit_i < DoubleCountLimit_Count; DoubleCountLimit_i++)
            {
                WriteInteger(ref stream, DoubleCountLimit[DoubleCountLimit_i]);
            }
            // DoubleCE = List<List<int>>
            int DoubleCE_Count = null == DoubleCE ? 0 : DoubleCE.Count;
            // DoubleCE writes its outer count, then each inner list as its own count and elements,
            // so [[4],[5,6]] writes 2, 1, 4, 2, 5, 6.
            WriteVariant(ref stream, DoubleCE_Count);
            for (int DoubleCE_i = 0; DoubleCE_i < DoubleCE_Count; DoubleCE_i++)
            {
                // List<int>
                List<int> DoubleCE_item = DoubleCE[DoubleCE_i];
                int DoubleCE_item_Count_Count = DoubleCE_item.Count;
                WriteVariant(ref stream, DoubleCE_item_Count_Count);
                for (int DoubleCE_item_i = 0; DoubleCE_item_i < DoubleCE_item_Count_Count; DoubleCE_item_i++)
                {
                    WriteInteger(ref stream, DoubleCE_item[DoubleCE_item_i]);
                }
            }
        }
        public void Deserialize(Stream stream)
        {
            // Base = Dictionary<int, List<int>>
            int Base_Count = ReadVariant(stream);
            // On a default struct the collections are null and are created here. If Deserialize
            // runs again on the same value, the existing collections are cleared and refilled.
            if (Base == default(Dictionary<int, List<int>>)) {
                Base = new Dictionary<int, List<int>>();
            } else {
                Base.Clear();
            }
            for (int Base_i = 0; Base_i < Base_Count; Base_i++)
            {
                int Base_item_Key = ReadInteger(stream);
                // List<int>
                int Base_item_Value_Count = ReadVariant(stream);
                List<int> Base_item_Value = new List<int>(Base_item_Value_Count);
                for (int Base_item_Value_i = 0; Base_item_Value_i < Base_item_Value_Count; Base_item_Value_i++)
                {
                    int Base_item_Value_item = ReadInteger(stream);
                    Base_item_Value.Add(Base_item_Value_item);
                }
                // A repeated Base key in the stream makes Add throw.
                Base.Add(Base_item_Key, Base_item_Value);
            }
            // DoubleCountLimit = List<int>
            int DoubleCountLimit_Count = ReadVariant(stream);
            if (DoubleCountLimit == default(List<int>)) {
                DoubleCountLimit = new List<int>(DoubleCountLimit_Count);
            } else {
                DoubleCountLimit.Clear();
            }
            for (int DoubleCountLimit_i = 0; DoubleCountLimit_i < DoubleCountLimit_Count; DoubleCountLimit_i++)
            {
                int DoubleCountLimit_item = ReadInteger(stream);
                DoubleCountLimit.Add(DoubleCountLimit_item);
            }
            // DoubleCE = List<List<int>>
            int DoubleCE_Count = ReadVariant(stream);
            if (DoubleCE == default(List<List<int>>)) {
                // Sized to the read count; each inner list is then built at its own count.
                DoubleCE = new List<List<int>>(DoubleCE_Count);
            } else {
                DoubleCE.Clear();
            }
            for (int DoubleCE_i = 0; DoubleCE_i < DoubleCE_Count; DoubleCE_i++)
            {
                // List<int>
                int DoubleCE_item_Count = ReadVariant(stream);
                List<int> DoubleCE_item = new List<int>(DoubleCE_item_Count);
                for (int DoubleCE_item_i = 0; DoubleCE_item_i < DoubleCE_item_Count; DoubleCE_item_i++)
                {
                    int DoubleCE_item_item = ReadInteger(stream);
                    DoubleCE_item.Add(DoubleCE_item_item);
                }
                DoubleCE.Add(DoubleCE_item);
            }
        }
    }
}
