/*
 * Holds part level-up rows keyed by integer. Each row has a list of integer lists, two cost item
 * arrays and a required role level. Tables come from a binary stream through Parser and
 * Deserialize, or from parsed JSON-like dictionaries through Converter. Serialize and the
 * Deserialize methods must agree on field order because the format has no field tags.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class ShipPartLevelupTable : TableBase
{
    /// <summary>
    /// One row. AttrAdd is a list of integer lists, and each inner list keeps its own length in the
    /// binary form.
    /// </summary>
    public struct stShipPartLevelupParam
    {
        public List<List<Int32>> AttrAdd { get; set; }
        public ItemData[] Cost { get; set; }
        public ItemData[] ExtensionCost { get; set; }
        public Int32 NeedRoleLevel { get; set; }

        /// <summary>
        /// Disposes both cost arrays' items, clears every inner AttrAdd list and then the outer
        /// one, and nulls the references; each null field is skipped.
        /// </summary>
        public void Dispose()
        {
            if (Cost != null)
            {
                for (Int32 i = 0; i < Cost.Length; ++i)
                {
                    Cost[i].Dispose();
                }
                Cost = null;
            }

            if (ExtensionCost != null)
            {
                for (Int32 i = 0; i < ExtensionCost.Length; ++i)
                {
                    ExtensionCost[i].Dispose();
                }
                ExtensionCost = null;
            }

            if (AttrAdd != null)
            {
                for (Int32 i = 0; i < AttrAdd.Count; ++i)
                {
                    AttrAdd[i].Clear();
                }
                AttrAdd.Clear();
                AttrAdd = null;
            }

        }

        /// <summary>
        /// AttrAdd is written as an outer variant count, then for each inner list its own variant
        /// count and integers. For example, [[1,2],[3]] becomes 2, then 2,1,2, then 1,3. Cost,
        /// ExtensionCost and NeedRoleLevel follow in that order.
        /// </summary>
        public void Serialize(ref Stream stream)
        {
            Int32 Count = AttrAdd == null ? 0 : AttrAdd.Count;
            WriteVariant(ref stream, Count);
            for (Int32 i = 0; i < Count; ++i)
            {
                List<Int32> tempList = AttrAdd[i];
                Int32 CountList = tempList.Count;
                WriteVariant(ref stream, CountList);
                for (Int32 j = 0; j < CountList; ++j)
                {
                    WriteInteger(ref stream, tempList[j]);
                }
            }
            ItemData.SerializeArray(ref stream, Cost);
            ItemData.SerializeArray(ref stream, ExtensionCost);
            WriteInteger(ref stream, NeedRoleLevel);
        }
        /// <summary>
        /// Mirrors Serialize: the nested counts, then Cost before ExtensionCost, then
        /// NeedRoleLevel.
        /// </summary>
        public void Deserialize(Stream stream)
        {
            Int32 Count = ReadVariant(stream);
            if(AttrAdd == null)
                AttrAdd = new List<List<Int32>>(Count);
            else
                AttrAdd.Clear();
            for (Int32 i = 0; i < Count; ++i)
            {
                Int32 CountList = ReadVariant(stream);
                // Each inner list is newly allocated with capacity equal to its stored count.
                List<Int32> item = new List<Int32>(CountList);
                for (Int32 j = 0; j < CountList; ++j)
                {
                    Int32 itemVar = ReadInteger(stream);
                    item.Add(itemVar);
                }
                AttrAdd.Add(item);
            }
            Cost = ItemData.DeserializeArray(stream);
            ExtensionCost = ItemData.DeserializeArray(stream);
            NeedRoleLevel = ReadInteger(stream);
        }
    }

    public ShipPartLevelupTable()
    {
    }

    public Dictionary<Int32, stShipPartLevelupParam> data { get; private set; }

    public override void Dispose()
    {
        if (data != null)
        {
            foreach (var item in data)
            {
                item.Value.Dispose();
            }
            data.Clear();
            data = null;
        }
    }

    /// <summary>
    /// Stores the stream so the one-argument WriteInteger writes to it, then writes the id, the row
    /// count and each key/row pair.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(id);
        Int32 dataCount = data == null ? 0 : data.Count;
        WriteVariant(ref this.stream, dataCount);
        foreach (var kvpData in data)
        {
            this.WriteInteger(kvpData.Key);
            kvpData.Value.Serialize(ref stream);
        }
    }

    /// <summary>
    /// Reads the id and the row count, then one key and one freshly deserialized row per entry; a
    /// repeated key throws from Dictionary.Add.
    /// </summary>
    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        Int32 dataCount = ReadVariant(stream);
        if (data == null)
            data = new Dictionary<Int32, stShipPartLevelupParam>(dataCount);
        else
            data.Clear();
        for (Int32 i = 0; i < dataCount; ++i)
        {
            Int32 tempKey = ReadInteger(stream);
            stShipPartLevelupParam tempValue = new stShipPartLevelupParam();
            tempValue.Deserialize(stream);
            data.Add(tempKey, tempValue);
        }
    }

    /// <summary>
    /// Reads a table count and deserializes that many tables from one stream, indexed by id; errors
    /// are not caught here.
    /// </summary>
    public static Dictionary<Int32, TableBase> Parser(Stream stream)
    {
        Int32 Count = TableBase.ReadVariant(stream);
        Dictionary<Int32, TableBase> dic = new Dictionary<int, TableBase>(Count);
        for (Int32 i = 0; i < Count; ++i)
        {
            ShipPartLevelupTable table = new ShipPartLevelupTable();
            table.Deserialize(stream);
            dic.Add(table.id, table);
        }
        return dic;
    }

    /// <summary>
    /// Converts id → row key → field dictionary into tables, with direct Int32 unboxing throughout.
    /// A failure inside one table is logged and only that table is dropped.
    /// </summary>
    public static Dictionary<Int32, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
            return null;
        Dictionary<object, object> obj = (Dictionary<object, object>)jsonData;
        Dictionary<Int32, TableBase> dic = new Dictionary<int, TableBase>(obj.Count);
        foreach (KeyValuePair<object, object> kvp in obj)
        {
            Int32 id = (Int32)kvp.Key;
            Dictionary<object, object> jsonTable = (Dictionary<object, object>)kvp.Value;
            try
            {
                ShipPartLevelupTable table = new ShipPartLevelupTable();
                table.id = id;
                if (table.data == null)
                    table.data = new Dictionary<Int32, stShipPartLevelupParam>(jsonTable.Count);
                else
                    table.data.Clear();
                foreach (KeyValuePair<object, object> kvpData in jsonTable)
                {
                    Int32 key = (Int32)kvpData.Key;
                    Dictionary<object, object> rowJson = (Dictionary<object, object>)kvpData.Value;
                    stShipPartLevelupParam data = new stShipPartLevelupParam();
                    // AttrAdd must be a list of lists. An element that is not a List<object>
                    // throws InvalidCastException, and the table is skipped.
                    List<object> ListAttrAdd = (List<object>)rowJson["AttrAdd"];
                    data.AttrAdd = new List<List<Int32>>(ListAttrAdd.Count);
                    for (Int32 i = 0; i < ListAttrAdd.Count; ++i)
                    {
                        List<object> ListAttrAdd1 = (List<object>)ListAttrAdd[i];
                        List<Int32> tempList = new List<Int32>(ListAttrAdd1.Count);
                        for (Int32 j = 0; j < ListAttrAdd1.Count; ++j)
                        {
                            tempList.Add((Int32)ListAttrAdd1[j]);
                        }
                        data.AttrAdd.Add(tempList);
                    }
                    List<object> ListCost = (List<object>)rowJson["Cost"];
                    data.Cost = new ItemData[ListCost.Count];
                    for (Int32 i = 0; i < ListCost.Count; ++i)
                    {
                        var item = new ItemData();
                        item.Parse(ListCost[i]);
                        data.Cost[i] = item;
                    }
                    List<object> ListExtensionCost = (List<object>)rowJson["ExtensionCost"];
                    data.ExtensionCost = new ItemData[ListExtensionCost.Count];
                    for (Int32 i = 0; i < ListExtensionCost.Count; ++i)
                    {
                        var item = new ItemData();
                        item.Parse(ListExtensionCost[i]);
                        data.ExtensionCost[i] = item;
                    }
                    // NeedRoleLevel must be a boxed Int32, or the cast throws and the table is
                    // skipped.
                    data.NeedRoleLevel = (Int32)rowJson["NeedRoleLevel"];
                    table.data.Add(key, data);
                }
                dic.Add(id, table);
            }
            catch (Exception e)
            {
                // Logs the failing table id with the exception's stack trace.
                Log.e("解析 ShipPartLevelupTable 表格失败：{0}, {1}", id, e.StackTrace);
            }
        }
        return dic;
    }
}
