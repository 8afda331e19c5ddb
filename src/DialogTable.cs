/*
 * Holds one dialog table row, keyed by id, whose Items map integer keys to dialog lines, and moves
 * it between a binary stream, a parsed JSON dictionary and translated text. Parser reads a variant
 * row count and then that many rows through Deserialize, and Serialize writes the same layout for
 * one row. Converter builds rows from nested dictionaries in which each row maps item keys to
 * field maps. Translate rewrites Content and Title of every line, so Items must already be loaded
 * before it is called.
 */
using System.Text;
using System.IO;
using System.Collections.Generic;
using System;

public class DialogTable : TableBase
{
    /// <summary>
    /// Set by Deserialize or Converter and set back to null by Dispose.
    /// </summary>
    public Dictionary<int, DialogTable.stDialogItem> Items { get; private set; }

    public DialogTable()
    {
    }

    public override void Dispose()
    {
        if (Items != null)
        {
            // Clearing before dropping the reference means any other holder of the same dictionary
            // also sees it empty.
            Items.Clear();
        }
        Items = null;
    }

    public override void Serialize(ref Stream stream)
    {
        // Stored on the instance ahead of the one-argument WriteInteger call, which takes no
        // stream of its own.
        this.stream = stream;
        Dictionary<int, DialogTable.stDialogItem> Items_cache = Items;

        WriteInteger(id);
        // Row layout is the id as an integer, the item count as a variant, then for each item its
        // key followed by its six fields in stDialogItem order; Deserialize reads back in exactly
        // this order.
        int ItemsCount = (Items_cache != null) ? Items_cache.Count : 0;
        WriteVariant(ref stream, ItemsCount);
        foreach (var kvpItems in Items_cache)
        {
            WriteInteger(kvpItems.Key);
            DialogTable.stDialogItem itemItems = kvpItems.Value;
            itemItems.Serialize(ref stream);
        }
    }

    public override void Deserialize(Stream stream)
    {
        Dictionary<int, DialogTable.stDialogItem> ItemsTmp;

        id = ReadInteger(stream);
        int ItemsCount = ReadVariant(stream);
        // Filled in a local and assigned only at the end, so a read that throws partway leaves the
        // previous Items in place.
        ItemsTmp = new Dictionary<int, DialogTable.stDialogItem>(ItemsCount);
        for (int i = 0; i < ItemsCount; ++i)
        {
            int ItemsKey;
            DialogTable.stDialogItem ItemsValue;

            ItemsKey = ReadInteger(stream);
            ItemsValue = new DialogTable.stDialogItem();
            ItemsValue.Deserialize(stream);

            ItemsTmp.Add(ItemsKey, ItemsValue);
        }
        Items = ItemsTmp;

    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // For example, a count of 3 reads three rows back to back, and a repeated id makes Add
        // throw and stops parsing.
        int __Count = ReadVariant(stream);
        Dictionary<int, TableBase> ret = new Dictionary<int, TableBase>(__Count);

        for (int i = 0; i < __Count; ++i)
        {
            DialogTable tmpData = new DialogTable();
            tmpData.Deserialize(stream);
            ret.Add(tmpData.id, tmpData);
        }

        return ret;
    }

    //json格式数据转换函数
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }
        // Expects the JSON reader's nested Dictionary<object, object> with boxed int keys;
        // unboxing with (System.Int32) throws for any other type, such as a boxed long, and the
        // row key is unboxed outside the try, so a bad row key leaves Converter entirely.
        Dictionary<object, object> data = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> ret = new Dictionary<int, TableBase>(data.Count);

        foreach (KeyValuePair<object, object> kvpRowData in data)
        {
            //Key
            int key = (System.Int32)kvpRowData.Key;

            Dictionary<object, object> dicTmp = (Dictionary<object, object>)kvpRowData.Value;

            // A failure inside a row, such as a missing field or a wrong type, logs the key and
            // stack trace and skips only that row; rows already added stay in the result.
            try
            {
                DialogTable tableItem = new DialogTable();
                tableItem.id = key;
              
                { // element Items

                    tableItem.Items = new Dictionary<int, DialogTable.stDialogItem>(dicTmp.Count);
                    foreach (KeyValuePair<object, object> kvpItems in dicTmp)
                    {
                        int ItemsKey = (System.Int32)kvpItems.Key;
                        DialogTable.stDialogItem ItemsValue;
                        ItemsValue = new DialogTable.stDialogItem();
                        ItemsValue.Parse((Dictionary<object, object>)kvpItems.Value);

                        tableItem.Items.Add(ItemsKey, ItemsValue);
                    }
                }
                ret.Add(key, tableItem);
            }
            catch (Exception e)
            {
                Log.e("解析 ActiveSceneTable 表格失败：{0}, {1}", key, e.StackTrace);
                continue;
            }
            
        }

        
        return ret;
    }

    public override void Translate()
    {
        Dictionary<int, DialogTable.stDialogItem> newDict = new Dictionary<int, DialogTable.stDialogItem>();
        // stDialogItem is a struct, so each enumerated value is a copy; the translated copy has to
        // be stored back, and writing into a fresh dictionary avoids changing Items while it is
        // being enumerated.
        foreach (KeyValuePair<int, DialogTable.stDialogItem> kvp in Items)
        {
            var replace = kvp.Value;
            replace.Translate();
            newDict[kvp.Key] = replace;
        }
        Items = newDict;
    }

    public struct stDialogItem
    {
        public string Content { get; private set; }

        public string Event { get; private set; }

        public int Expression { get; private set; }

        public int RoleID { get; private set; }

        public int Side { get; private set; }

        public string Title { get; private set; }

        public void Translate()
        {
            // Only Content and Title go through MLManager.GetString; Event and the integer fields
            // stay as loaded.
            Content = MLManager.GetString(Content);
            Title = MLManager.GetString(Title);
        }

        public void Serialize(ref Stream stream)
        {

            // The field order must match Deserialize exactly, because the stream carries no field
            // names.
            WriteString(ref stream, Content);
            WriteString(ref stream, Event);
            WriteInteger(ref stream, Expression);
            WriteInteger(ref stream, RoleID);
            WriteInteger(ref stream, Side);
            WriteString(ref stream, Title);
        }

        public void Deserialize(Stream stream)
        {

            Content = ReadString(stream);
            Event = ReadString(stream);
            Expression = ReadInteger(stream);
            RoleID = ReadInteger(stream);
            Side = ReadInteger(stream);
            Title = ReadString(stream);
        }

        public void Parse(Dictionary<object, object> jsonObj)
        {
  
            // A plain string cast lets a JSON null through as a null string, while a missing key
            // throws KeyNotFoundException and unboxing a null or non-int value throws; the
            // caller's catch then drops the whole row.
            Content = (string)jsonObj["Content"];
            Event = (string)jsonObj["Event"];
            Expression = (System.Int32)jsonObj["Expression"];
            RoleID = (System.Int32)jsonObj["RoleID"];
            Side = (System.Int32)jsonObj["Side"];
            Title = (string)jsonObj["Title"];
       
        }
    };
};
