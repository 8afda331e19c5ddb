/*
 * Holds one row of the avatar unlock table: a map from integer keys to entries. Each entry carries
 * an unlock argument, a requirement value, a resource string, a description and an item id. Each
 * entry writes and reads its own fields in a fixed order, and the row writes a variant count
 * followed by key and entry pairs. Parser rebuilds rows from a stream, and Converter builds them
 * from JSON, where every field of a row is itself one entry.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// 头像开启配置表
/// </summary>
public class HeadProtraitOpenTable : TableBase
{

    #region stHeadProtraitOpenItem

    /// <summary>
    /// A value type stored in the Items dictionary, so reading Items[key] gives a copy. Serialize
    /// and Deserialize use the order argument, requirement, resource, description, item id, which
    /// differs from the order the properties are declared in, so the two methods must change
    /// together.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct stHeadProtraitOpenItem
    {
        public string Description { get; private set; }
        public int OpenArgument { get; private set; }
        public int OpenRequired { get; private set; }
        public string Resource { get; private set; }
        public int ItemId { get; private set; }

        public void Serialize(ref Stream stream)
        {
            TableBase.WriteInteger(ref stream, OpenArgument);
            TableBase.WriteInteger(ref stream, OpenRequired);
            TableBase.WriteString(ref stream, Resource);
            TableBase.WriteString(ref stream, Description);
            TableBase.WriteInteger(ref stream, ItemId);
        }

        public void Deserialize(Stream stream)
        {
            OpenArgument = TableBase.ReadInteger(stream);
            OpenRequired = TableBase.ReadInteger(stream);

            Resource = TableBase.ReadString(stream);
            Description = TableBase.ReadString(stream);
            ItemId = TableBase.ReadInteger(stream);
        }

        /// <summary>
        /// HeadId is optional, and when it is absent ItemId stays 0, the default of a new struct.
        /// The other four keys are required, and a missing one throws to the catch in Converter.
        /// </summary>
        public void Parse(Dictionary<object, object> jsonObj)
        {
            OpenArgument = (int)jsonObj["OpenArgument"];
            OpenRequired = (int)jsonObj["OpenRequired"];

            Resource = (string)jsonObj["Resource"];
            Description = (string)jsonObj["Description"];
            if(jsonObj.ContainsKey("HeadId"))
                ItemId = (int)jsonObj["HeadId"];
        }

    }

    #endregion

    public Dictionary<int, stHeadProtraitOpenItem> Items { get; private set; }

    #region 函数

    /// <summary>
    /// The entries are structs holding nothing that needs disposing, so clearing and dropping the
    /// map is enough.
    /// </summary>
    public override void Dispose()
    {
        if (Items != null) Items.Clear();
        Items = null;
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;

        this.WriteInteger(id);

        // Each pair is written as the key and then the entry, in dictionary enumeration order. A
        // null map writes count 0 and reads back as an empty map.
        var lenItem = Items != null ? Items.Count : 0;
        TableBase.WriteVariant(ref stream, lenItem);
        if (lenItem > 0)
        {
            foreach (var data in Items)
            {
                int key = data.Key;
                this.WriteInteger(key);
                data.Value.Serialize(ref stream);
            }
        }
    }

    public override void Deserialize(Stream stream)
    {
        id = TableBase.ReadInteger(stream);

        var lenItem = TableBase.ReadVariant(stream);
        if (Items == null)
        {
            Items = new Dictionary<int, stHeadProtraitOpenItem>(lenItem);
        }
        else
        {
            Items.Clear();
        }
        // A key that repeats in the stream makes Add throw.
        for (int i = 0; i < lenItem; i++)
        {
            int key = TableBase.ReadInteger(stream);
            var item = new stHeadProtraitOpenItem();
            item.Deserialize(stream);
            Items.Add(key, item);
        }
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = TableBase.ReadVariant(stream);
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; i++)
        {
            HeadProtraitOpenTable cell = new HeadProtraitOpenTable();
            cell.Deserialize(stream);
            result.Add(cell.id, cell);
        }
        return result;
    }

    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }
        
        var list = (Dictionary<object, object>)jsonData;
        var result = new Dictionary<int, TableBase>(list.Count);
        foreach (var pair in list)
        {
            int key = (int)pair.Key;
            var value = (Dictionary<object, object>)pair.Value;

            try
            {
                HeadProtraitOpenTable data = new HeadProtraitOpenTable();
                data.id = key;

                // Every entry of the row dictionary is treated as one avatar entry. For example, a
                // row {3:{...},7:{...}} gives Items with keys 3 and 7. A key that is not an int,
                // or a value that is not a dictionary, fails the whole row.
                var lenItem = value.Count;
                data.Items = new Dictionary<int, stHeadProtraitOpenItem>(lenItem);
                foreach (var entry in value)
                {
                    var idKey = (int)entry.Key;
                    var idValue = (Dictionary<object, object>)entry.Value;

                    var item = new stHeadProtraitOpenItem();
                    item.Parse(idValue);

                    data.Items.Add(idKey, item);
                }

                result.Add(key, data);
            }
            catch (Exception e)
            {
                Log.e("解析 HeadProtraitOpenTable 表格失败：{0}, {1}", key, e.StackTrace);
            }
        }

        return result;
    }

    #endregion
}
