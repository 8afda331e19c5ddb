/*
 * Stores, per id, a keyed set of dialog entries, each with content and title text plus expression,
 * corps and side numbers. Serialize writes the id, an entry count, and then each key followed by
 * its entry. Deserialize and Parser read that layout back. Converter builds the same shape from an
 * id to key to field map. Translate replaces every entry's Content and Title with the strings
 * MLManager returns for them.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.IO;


public class CorpsDialogTable : TableBase
{
    /// <summary>
    /// Entries are value types, so any change to an entry read out of Items must be stored back
    /// into the dictionary to take effect.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct stCorpsDialogItem
    {
        public string Content
        {
            get;
            private set;
        }
        public int Expression
        {
            get;
            private set;
        }
        public int CorpsID
        {
            get;
            private set;
        }
        public int Side
        {
            get;
            private set;
        }
        public string Title
        {
            get;
            private set;
        }

        public void Translate()
        {
            Content = MLManager.GetString(Content);
            Title = MLManager.GetString(Title);
        }

        /// <summary>
        /// The field order here must match Deserialize: Content, Expression, CorpsID, Side, Title.
        /// </summary>
        public void Serialize(ref Stream stream)
        {
            WriteString(ref stream, Content);
            WriteInteger(ref stream, Expression);
            WriteInteger(ref stream, CorpsID);
            WriteInteger(ref stream, Side);
            WriteString(ref stream, Title);
        }
        public void Deserialize(Stream stream)
        {
            Content = ReadString(stream);
            Expression = ReadInteger(stream);
            CorpsID = ReadInteger(stream);
            Side = ReadInteger(stream);
            Title = ReadString(stream);
        }

        /// <summary>
        /// All five keys are required. A missing key or a wrong type throws, and Converter's catch
        /// then drops the whole row, not just this entry.
        /// </summary>
        public void Parse(Dictionary<object, object> jsonObj)
        {
            Content = (string)jsonObj["Content"];
            Expression = (int)jsonObj["Expression"];
            CorpsID = (int)jsonObj["CorpsID"];
            Side = (int)jsonObj["Side"];
            Title = (string)jsonObj["Title"];
        }
    }

    #region members
    public Dictionary<int, stCorpsDialogItem> Items
    {
        get;
        private set;
    }
    #endregion
    public CorpsDialogTable() { }

    /// <summary>
    /// Empties the entry map and then drops it, leaving Items null.
    /// </summary>
    public override void Dispose()
    {
        if (Items != null)
        {
            Items.Clear();
        }

        Items = null;
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;
        WriteInteger(id);
        // A null Items is written as a count of 0.
        int count = Items != null ? Items.Count : 0;
        WriteVariant(ref stream, count);

        foreach (var item in Items) 
        {
            WriteInteger(item.Key);
            item.Value.Serialize(ref stream);
        }
    }
    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);

        int count = ReadVariant(stream);
        // Deserialize always replaces Items with a new map sized from the stored count.
        Items = new Dictionary<int, stCorpsDialogItem>(count);
        for (int i = 0; i < count; ++i) 
        {
            int key = ReadInteger(stream);
            stCorpsDialogItem dialog = new stCorpsDialogItem();
            dialog.Deserialize(stream);
            Items.Add(key, dialog);
        }
    }

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> datas = new Dictionary<int, TableBase>(count);

        for (int i = 0; i < count; ++i)
        {
            CorpsDialogTable row = new CorpsDialogTable();
            row.Deserialize(stream);
            datas.Add(row.id, row);
        }

        return datas;
    }

    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null) { return null; }

        Dictionary<object, object> itemDataList = jsonData as Dictionary<object, object>;

        Dictionary<int, TableBase> datas = new Dictionary<int, TableBase>(itemDataList.Count);
        foreach (KeyValuePair<object, object> item in itemDataList)
        {
            int _id = (int)item.Key;
            Dictionary<object, object> data = item.Value as Dictionary<object, object>;

            try
            {
                CorpsDialogTable row = new CorpsDialogTable();
                row.id = _id;
                // Each key of the row's field map becomes an entry key and must be a boxed int.
                row.Items = new Dictionary<int, stCorpsDialogItem>(data.Count);
                foreach (KeyValuePair<object, object> dialogPair in data)
                {
                    int key = (int)dialogPair.Key;
                    stCorpsDialogItem dialog = new stCorpsDialogItem();
                    dialog.Parse(dialogPair.Value as Dictionary<object, object>);
                    row.Items.Add(key, dialog);
                }
                datas.Add(_id, row);
            }
            catch (Exception e)
            {
                Log.e("解析 CorpsDialogTable 表格失败：{0}, {1}", _id, e.StackTrace);
            }
        }

        return datas;
    }

    public override void Translate()
    {
        // Because stCorpsDialogItem is a struct, dialog is a copy. Translating it and then storing
        // it in a new map is what makes the change stick. Building a new map also avoids writing
        // into Items while it is being enumerated.
        Dictionary<int, stCorpsDialogItem> newItems = new Dictionary<int, stCorpsDialogItem>();
        foreach (var item in Items)
        {
            stCorpsDialogItem dialog = item.Value;
            dialog.Translate();
            newItems[item.Key] = dialog;
        }

        Items = newItems;
    }
}
