/*
 * Maps int keys to a struct that holds a single int AdditionRatio, and moves that map between a
 * binary stream and a parsed JSON-like graph. Serialize writes the id, the entry count and, for
 * each entry, its key followed by the ratio; Deserialize reads them back in the same order into a
 * fresh or emptied map. Parser reads a row count and that many tables keyed by their stored id,
 * and Converter builds rows from nested dictionaries, logging and skipping rows that throw.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.InteropServices;

//========================================================
/*参数定义
Dictionary<int, stPotentialMaxAdditionRatioParam> data		数据
*/
//========================================================
public class PotentialMaxAdditionRatioTable : TableBase
{
    public PotentialMaxAdditionRatioTable()
: base()
{
    }

    //========================================================
    // Public Property
    //========================================================
    #region Public Property
    public Dictionary<int, stPotentialMaxAdditionRatioParam> data { get; private set; }
    #endregion // Public Property
    
    //========================================================
    // TableBase虚函数
    //========================================================
    #region TableBase
    public override void Dispose()
    {
        // The struct holds only an int, so nothing per entry needs disposing; emptying and
        // dropping the map is enough.
        if (data != default(Dictionary<int, stPotentialMaxAdditionRatioParam>))
        {
            data.Clear();
            data = default(Dictionary<int, stPotentialMaxAdditionRatioParam>);
        }
    }

    public override void Serialize(ref Stream stream)
    {
        // Stored for the instance writers, which take no stream argument.
        this.stream = stream;
        WriteInteger(id);
        // data = Dictionary<int, stPotentialMaxAdditionRatioParam>
        int data_Count = null == data ? 0 : data.Count;
        WriteVariant(ref this.stream, data_Count);
        foreach (var data_item in data)
        {
            // Each entry is written as its key, then the struct writes its ratio. For example, {3:
            // ratio 150} writes the id, 1, 3, 150.
            WriteInteger(data_item.Key);
            stPotentialMaxAdditionRatioParam data_item_Value_Value = data_item.Value;
            data_item_Value_Value.Serialize(ref stream);
        }
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        // data = Dictionary<int, stPotentialMaxAdditionRatioParam>
        int data_Count = ReadVariant(stream);
        // An existing map is cleared so no stale keys survive; otherwise one is created at the
        // read count.
        if (data == default(Dictionary<int, stPotentialMaxAdditionRatioParam>)) {
            data = new Dictionary<int, stPotentialMaxAdditionRatioParam>(data_Count);
        } else {
            data.Clear();
        }
        for (int data_i = 0; data_i < data_Count; data_i++)
        {
            int data_item_Key = ReadInteger(stream);
            // stPotentialMaxAdditionRatioParam
            stPotentialMaxAdditionRatioParam data_item_Value;
            // Filled in a local before Add, because Add stores a copy of the value-type struct.
            data_item_Value = default(stPotentialMaxAdditionRatioParam);
            data_item_Value.Deserialize(stream);
            data.Add(data_item_Key, data_item_Value);
        }
    }
    
    // 解析表格
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int rows = ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(rows);
        for (int i = 0; i < rows; i++)
        {
            PotentialMaxAdditionRatioTable data = new PotentialMaxAdditionRatioTable();
            data.Deserialize(stream);
            // A repeated id in the stream makes Add throw and stops the parse.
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
            // These casts are outside the try, so a malformed outer entry throws out of Converter
            // instead of being logged.
            int key = (int)map.Key;
            Dictionary<object, object> rowData = (Dictionary<object, object>)map.Value;
            try
            {
                PotentialMaxAdditionRatioTable data = new PotentialMaxAdditionRatioTable();
                data.id = key;
                if (data.data == null)
                {
                    data.data = new Dictionary<int, stPotentialMaxAdditionRatioParam>(rowData.Count);
                }
                else
                {
                    data.data.Clear();
                }
                foreach (var data_item in rowData)
                {
                    int data_item_Key = (int)data_item.Key;
                    Dictionary<object, object> data_item_Value = (Dictionary<object, object>)data_item.Value;
                    stPotentialMaxAdditionRatioParam data_item_Value_Value;
                    data_item_Value_Value = default(stPotentialMaxAdditionRatioParam);
                    // Each inner entry needs an "AdditionRatio" value boxed as int. A missing key
                    // or another boxed type throws and sends the whole row to the catch block.
                    data_item_Value_Value.AdditionRatio = (int)data_item_Value["AdditionRatio"];
                    data.data.Add(data_item_Key, data_item_Value_Value);
                }
                result.Add(key, data);
            }
            catch (Exception e)
            {
                // Only the failing row is dropped; the rest still convert.
                Log.e("解析 PotentialMaxAdditionRatioTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }
        return result;
    }
    #endregion // TableBase
    [StructLayout(LayoutKind.Sequential, Size=1)]
    public struct stPotentialMaxAdditionRatioParam
    {
        public int AdditionRatio { get; set; }
        public void Serialize(ref Stream stream)
        {
            // AdditionRatio = int
            WriteInteger(ref stream, AdditionRatio);
        }
        public void Deserialize(Stream stream)
        {
            // AdditionRatio = int
            AdditionRatio = ReadInteger(stream);
        }
    }
}
