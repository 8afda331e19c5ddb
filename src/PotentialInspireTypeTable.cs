/*
 * Maps int keys to a struct that holds an array of ItemData costs, and moves that map between a
 * binary stream and a parsed JSON-like graph. Serialize writes the id, the entry count and each
 * key, then lets the struct pass its array to ItemData.SerializeArray. Deserialize reads the same
 * sequence back through ItemData.DeserializeArray. Parser reads a row count and that many tables
 * keyed by their stored id, while Converter builds each row from nested dictionaries, parses every
 * cost element with ItemData.Parse, and logs and skips rows that throw.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.InteropServices;

//========================================================
/*参数定义
Dictionary<int, stPotentialInspireTypeParam> data		数据
*/
//========================================================
public class PotentialInspireTypeTable : TableBase
{
    public PotentialInspireTypeTable()
: base()
{
    }

    //========================================================
    // Public Property
    //========================================================
    #region Public Property
    public Dictionary<int, stPotentialInspireTypeParam> data { get; private set; }
    #endregion // Public Property
    
    //========================================================
    // TableBase虚函数
    //========================================================
    #region TableBase
    public override void Dispose()
    {
        // Each struct's Dispose disposes the ItemData elements in its array; then the map is
        // emptied and dropped.
        if (data != default(Dictionary<int, stPotentialInspireTypeParam>))
        {
            foreach (var item in data)
            {
                item.Value.Dispose();
            }
            data.Clear();
            data = default(Dictionary<int, stPotentialInspireTypeParam>);
        }
    }

    public override void Serialize(ref Stream stream)
    {
        // Stored for the instance writers, which take no stream argument.
        this.stream = stream;
        WriteInteger(id);
        // data = Dictionary<int, stPotentialInspireTypeParam>
        int data_Count = null == data ? 0 : data.Count;
        WriteVariant(ref this.stream, data_Count);
        foreach (var data_item in data)
        {
            // Each entry is written as its key followed by the struct's array, in whatever layout
            // ItemData.SerializeArray uses.
            WriteInteger(data_item.Key);
            stPotentialInspireTypeParam data_item_Value_Value = data_item.Value;
            data_item_Value_Value.Serialize(ref stream);
        }
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        // data = Dictionary<int, stPotentialInspireTypeParam>
        int data_Count = ReadVariant(stream);
        // Reuses an existing map by clearing it, so no stale keys survive; otherwise the map is
        // created at the read count.
        if (data == default(Dictionary<int, stPotentialInspireTypeParam>)) {
            data = new Dictionary<int, stPotentialInspireTypeParam>(data_Count);
        } else {
            data.Clear();
        }
        for (int data_i = 0; data_i < data_Count; data_i++)
        {
            int data_item_Key = ReadInteger(stream);
            // stPotentialInspireTypeParam
            stPotentialInspireTypeParam data_item_Value;
            // Filled in a local before Add, because the struct is a value type and the dictionary
            // stores a copy.
            data_item_Value = default(stPotentialInspireTypeParam);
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
            PotentialInspireTypeTable data = new PotentialInspireTypeTable();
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
                PotentialInspireTypeTable data = new PotentialInspireTypeTable();
                data.id = key;
                if (data.data == null)
                {
                    data.data = new Dictionary<int, stPotentialInspireTypeParam>(rowData.Count);
                }
                else
                {
                    data.data.Clear();
                }
                foreach (var data_item in rowData)
                {
                    int data_item_Key = (int)data_item.Key;
                    Dictionary<object, object> data_item_Value = (Dictionary<object, object>)data_item.Value;
                    stPotentialInspireTypeParam data_item_Value_Value;
                    data_item_Value_Value = default(stPotentialInspireTypeParam);
                    // "InspireCostOnce" must be a list. The array is sized to its count, and each
                    // element goes through ItemData.Parse, keeping source order.
                    List<object> data_item_Value_InspireCostOnce = (List<object>)data_item_Value["InspireCostOnce"];
                    data_item_Value_Value.InspireCostOnce = new ItemData[data_item_Value_InspireCostOnce.Count];
                    for (int InspireCostOnce_i = 0; InspireCostOnce_i < data_item_Value_InspireCostOnce.Count; InspireCostOnce_i++)
                    {
                        ItemData InspireCostOnce_item = new ItemData();
                        InspireCostOnce_item.Parse(data_item_Value_InspireCostOnce[InspireCostOnce_i]);
                        data_item_Value_Value.InspireCostOnce[InspireCostOnce_i] = InspireCostOnce_item;
                    }
                    data.data.Add(data_item_Key, data_item_Value_Value);
                }
                result.Add(key, data);
            }
            catch (Exception e)
            {
                // Any failure, including a missing "InspireCostOnce" key or an element that Parse
                // rejects, drops only this row.
                Log.e("解析 PotentialInspireTypeTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }
        return result;
    }
    #endregion // TableBase
    [StructLayout(LayoutKind.Sequential, Size=1)]
    public struct stPotentialInspireTypeParam
    {
        public ItemData[] InspireCostOnce { get; set; }
        public void Dispose()
        {
            // A null array is skipped; otherwise each element is disposed before the array
            // reference is cleared on this copy.
            if (InspireCostOnce != default(ItemData[]))
            {
                for (int i = 0; i < InspireCostOnce.Length; i++)
                {
                    InspireCostOnce[i].Dispose();
                }
                InspireCostOnce = default(ItemData[]);
            }
        }
        public void Serialize(ref Stream stream)
        {
            // InspireCostOnce = ItemData[]
            ItemData.SerializeArray(ref stream, InspireCostOnce);
        }
        public void Deserialize(Stream stream)
        {
            // InspireCostOnce = ItemData[]
            InspireCostOnce = ItemData.DeserializeArray(stream);
        }
    }
}
