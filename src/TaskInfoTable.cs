/*
 * Holds one row of task configuration and loads rows either from a binary stream or from a parsed
 * tree of dictionaries. Parser reads a row count and then calls Deserialize once per row, keying
 * each row by its id. Converter builds rows directly from dictionaries keyed by row id. Serialize
 * writes the same fields in the same order that Deserialize reads them, so the two methods must
 * change together. Dispose empties the two int lists and disposes each reward item.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class TaskInfoTable : TableBase
{
    public TaskInfoTable()
    {

    }
    public string Des
    {
        get;
        private set;
    }
    public string Icon
    {
        get;
        private set;
    }
    public int Level
    {
        get;
        private set;
    }
    public string Name
    {
        get;
        private set;
    }
    public int QuestType
    {
        get;
        private set;
    }
    public int TaskSeq
    {
        get;
        private set;
    }
    public int TaskType
    {
        get;
        private set;
    }
    public int VipLevel
    {
        get;
        private set;
    }
    public int TaskScore
    {
        get;
        private set;
    }
    public List<int> TaskValue
    {
        get;
        private set;
    }
    public ItemData[] TaskReward
    {
        get;
        private set;
    }
    public List<int> Location
    {
        get;
        private set;
    }
    /// <summary>
    /// Each ItemData in TaskReward is disposed before the array is dropped. The two lists are
    /// cleared and set to null, and a null list later serializes as count 0.
    /// </summary>
    public override void Dispose()
    {
        if(null != TaskValue)
        {
            TaskValue.Clear();
        }
        TaskValue = null;
        if (null != TaskReward)
        {
            
            for (int i = 0; i < TaskReward.Length; ++i)
            {
                TaskReward[i].Dispose();
            }
            TaskReward = null;
        }
        if(null != Location)
        {
            Location.Clear();
        }
        Location = null;
    }
    public override void Serialize(ref System.IO.Stream stream) 
    {
        // The instance Write calls take no stream argument, so the stream is stored on the object
        // before any of them runs.
        this.stream = stream;
        // The order of these writes is the binary row layout, and Deserialize reads the fields
        // back one for one in the same sequence.
        this.WriteInteger(this.id);
        this.WriteString(this.Des);
        this.WriteString(this.Icon);
        this.WriteInteger(this.Level);
        this.WriteString(this.Name);
        this.WriteInteger(this.QuestType);
        this.WriteInteger(this.TaskSeq);
        this.WriteInteger(this.TaskType);
        this.WriteInteger(this.VipLevel);
        this.WriteInteger(this.TaskScore);
        // A null list is written as count 0 with no items, so it reads back as an empty list
        // rather than null; for example, TaskValue [7, 7] writes 2, 7, 7.
        int _TaskValueSize = null == this.TaskValue ? 0 : this.TaskValue.Count;
        WriteVariant(ref stream, _TaskValueSize);
        for(int i = 0; i < _TaskValueSize; i++)
        {
            this.WriteInteger(this.TaskValue[i]);
        }
        // The layout of the reward array belongs to ItemData.SerializeArray and has to match
        // ItemData.DeserializeArray in Deserialize.
        ItemData.SerializeArray(ref stream, this.TaskReward);
        int _LocationSize = null == this.Location ? 0 : this.Location.Count;
        WriteVariant(ref this.stream, _LocationSize);
        for(int i = 0; i < _LocationSize; i++)
        {
            this.WriteInteger(this.Location[i]);
        }
    }
    public override void Deserialize(System.IO.Stream stream) 
    {
        this.id = ReadInteger(stream);
        this.Des = ReadString(stream);
        this.Icon = ReadString(stream);
        this.Level = ReadInteger(stream);
        this.Name = ReadString(stream);
        this.QuestType = ReadInteger(stream);
        this.TaskSeq = ReadInteger(stream);
        this.TaskType = ReadInteger(stream);
        this.VipLevel = ReadInteger(stream);
        this.TaskScore = ReadInteger(stream);
        int _TaskValueSize = ReadVariant(stream);
        // An existing list is cleared and reused; otherwise a new list is allocated with the count
        // read as its capacity. For example, a count of 3 gives capacity 3 and then three
        // ReadInteger calls.
        if (null == this.TaskValue)
        {
            this.TaskValue = new List<int>(_TaskValueSize);
        }
        else
        {
            this.TaskValue.Clear();
        }
        for (int i = 0; i < _TaskValueSize; ++i)
        {
        int _listitem;
        _listitem = ReadInteger(stream);
            this.TaskValue.Add(_listitem);
        }
        this.TaskReward = ItemData.DeserializeArray(stream);
        int _LocationSize = ReadVariant(stream);
        if (null == this.Location)
        {
            this.Location = new List<int>(_LocationSize);
        }
        else
        {
            this.Location.Clear();
        }
        for (int i = 0; i < _LocationSize; ++i)
        {
            this.Location.Add(ReadInteger(stream));
        }
    }

    /// <summary>
    /// Rows follow the count back to back in the Serialize layout, with no separators. Two rows
    /// with the same id make Dictionary.Add throw, which aborts the whole load.
    /// </summary>
    public static Dictionary<int, TableBase> Parser(System.IO.Stream stream)
    {
        int _dataCount = TableBase.ReadVariant(stream);
        Dictionary<int, TableBase> _data = new Dictionary<int, TableBase>(_dataCount);
        for (int i = 0; i < _dataCount; ++i)
        {
            TaskInfoTable _t = new TaskInfoTable();
            _t.Deserialize(stream);
            _data.Add(_t.id, _t);
        }

        return _data;
    }

    /// <summary>
    /// Expects a dictionary keyed by boxed int row ids, whose values are dictionaries from field
    /// name to value. Unboxing with (int) throws for any other boxed type, such as a long.
    /// </summary>
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
            return null;

        Dictionary<object, object> _tables = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> _datas = new Dictionary<int, TableBase>(_tables.Count);
        foreach (KeyValuePair<object, object> _table in _tables)
        {
            // These casts sit outside the try, so a non-int key or a non-dictionary value throws
            // out of Converter instead of skipping the row.
            int _key = (int)_table.Key;
            Dictionary<object, object> _dict = (Dictionary<object, object>)_table.Value;

            // A missing field or a wrong type inside the row throws. The error is logged with the
            // row key and stack trace, and that row is left out while the remaining rows continue.
            try
            {
                TaskInfoTable _t = new TaskInfoTable();
            _t.id = _key;
            _t.Des = (string)_dict["Des"];
            _t.Icon = (string)_dict["Icon"];
            _t.Level = (int)_dict["Level"];
            _t.Name = (string)_dict["Name"];
            _t.QuestType = (int)_dict["QuestType"];
            _t.TaskSeq = (int)_dict["TaskSeq"];
            _t.TaskType = (int)_dict["TaskType"];
            _t.VipLevel = (int)_dict["VipLevel"];
            _t.TaskScore = (int)_dict["TaskScore"];
                {
                    List<object> _listvalue = (List<object>)_dict["TaskValue"];
                    if (null == _t.TaskValue)
                    {
                        _t.TaskValue = new List<int>(_listvalue.Count);
                    }
                    else
                    {
                        _t.TaskValue.Clear();
                    }
                    for (int i = 0; i < _listvalue.Count; ++i)
                    {
                        _t.TaskValue.Add((int)_listvalue[i]);
                    }
                }
                {
                    // Each reward entry is handed to ItemData.Parse as a raw object, so the shape
                    // of a reward is defined there.
                    List<object> _listvalue = (List<object>)_dict["TaskReward"];
                    _t.TaskReward = new ItemData[_listvalue.Count];
                    for (int i = 0; i < _listvalue.Count; ++i)
                    {
                        var _ItemDatavalue = new ItemData();
                        _ItemDatavalue.Parse(_listvalue[i]);
                        _t.TaskReward[i] = _ItemDatavalue;
                    }
                }
                {
                    // Location is the only optional field, and an absent key gives an empty list.
                    // Every other field name must be present in the row.
                    List <object> _listvalue = _dict.ContainsKey("Location") ? (List<object>) _dict["Location"] : new List<object>();
                    if (null == _t.Location)
                    {
                        _t.Location = new List<int>(_listvalue.Count);
                    }
                    else
                    {
                        _t.Location.Clear();
                    }
                    for (int i = 0; i < _listvalue.Count; ++i)
                    {
                        _t.Location.Add((int)_listvalue[i]);
                    }
                }
                _datas.Add(_key, _t);
            }
            catch (Exception e)
            {
                Log.e("解析 TaskInfoTable 表格失败：{0}, {1}", _key, e.StackTrace);
            }
        }

        return _datas;
    }
}
