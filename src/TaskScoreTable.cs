/*
 * Stores a list of integers per row id. Rows load from a binary stream through Parser and
 * Deserialize, or from a parsed dictionary tree through Converter. The binary row is the id
 * followed by a count-prefixed list of integers, written by Serialize and read back in the same
 * order.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class TaskScoreTable : TableBase
{
    public TaskScoreTable()
    {

    }
    public List<int> AddChestItem
    {
        get;
        private set;
    }
    public override void Dispose()
    {
        if(null != AddChestItem)
        {
            AddChestItem.Clear();
        }
        AddChestItem = null;
    }
    public override void Serialize(ref System.IO.Stream stream) 
    {
        this.stream = stream;
        this.WriteInteger(this.id);
        // A null AddChestItem is written as count 0 and reads back as an empty list; for example,
        // [4, 9] writes the id, then 2, 4, 9.
        int _AddChestItemSize = null == this.AddChestItem ? 0 : this.AddChestItem.Count;
        WriteVariant(ref this.stream, _AddChestItemSize);
        for(int i = 0; i < _AddChestItemSize; i++)
        {
            this.WriteInteger(this.AddChestItem[i]);
        }
    }
    public override void Deserialize(System.IO.Stream stream) 
    {
        this.id = ReadInteger(stream);
        int _AddChestItemSize = ReadVariant(stream);
        // An existing list is cleared before reuse, so deserializing a row again keeps none of its
        // old entries.
        if (null == this.AddChestItem)
        {
            this.AddChestItem = new List<int>(_AddChestItemSize);
        }
        else
        {
            this.AddChestItem.Clear();
        }
        for (int i = 0; i < _AddChestItemSize; ++i)
        {
            this.AddChestItem.Add(ReadInteger(stream));
        }
    }

    /// <summary>
    /// Rows follow the count back to back, and a repeated id makes Dictionary.Add throw, which
    /// stops the load.
    /// </summary>
    public static Dictionary<int, TableBase> Parser(System.IO.Stream stream)
    {
        int _dataCount = TableBase.ReadVariant(stream);
        Dictionary<int, TableBase> _data = new Dictionary<int, TableBase>(_dataCount);
        for (int i = 0; i < _dataCount; ++i)
        {
            TaskScoreTable _t = new TaskScoreTable();
            _t.Deserialize(stream);
            _data.Add(_t.id, _t);
        }

        return _data;
    }

    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
            return null;

        Dictionary<object, object> _tables = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> _datas = new Dictionary<int, TableBase>(_tables.Count);
        foreach (KeyValuePair<object, object> _table in _tables)
        {
            // These casts are outside the try, so a key or value of the wrong type throws out of
            // Converter.
            int _key = (int)_table.Key;
            Dictionary<object, object> _dict = (Dictionary<object, object>)_table.Value;

            try
            {
                TaskScoreTable _t = new TaskScoreTable();
            _t.id = _key;
                {
                    // AddChestItem is required. A missing key or a non-int element throws, is
                    // logged with the row key, and drops only this row.
                    List<object> _listvalue = (List<object>)_dict["AddChestItem"];
                    if (null == _t.AddChestItem)
                    {
                        _t.AddChestItem = new List<int>(_listvalue.Count);
                    }
                    else
                    {
                        _t.AddChestItem.Clear();
                    }
                    for (int i = 0; i < _listvalue.Count; ++i)
                    {
                        _t.AddChestItem.Add((int)_listvalue[i]);
                    }
                }
                _datas.Add(_key, _t);
            }
            catch (Exception e)
            {
                Log.e("解析 TaskScoreTable 表格失败：{0}, {1}", _key, e.StackTrace);
            }
        }

        return _datas;
    }
}
