/*
 * Holds one limited-time activity header: its id, type, enable flag, name, and start and end times
 * kept as strings. Rows come from a binary stream through Parser and Deserialize, or from a parsed
 * dictionary tree through Converter, and both paths key each row by ActivityId.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class TimeLimitActivityTable : TableBase
{
	public TimeLimitActivityTable()
	{
		
	}
	public int ActivityId 
    { 
      get; 
      private set; 
    }
    public int ActivityType
    {
        get;
        private set;
    }
    public int Enable
    {
        get;
        private set;
    }
    public string ActivityName
    {
        get;
        private set;
    }
    public string StartTime
    {
        get;
        private set;
    }
    public string EndTime
    {
        get;
        private set;
    }

    public override void Dispose()
    {

    }

    public override void Serialize(ref System.IO.Stream stream)
    {
        this.stream = stream;

        // ActivityId is written first, in the place where other tables write id, and Deserialize
        // reads it back into both id and ActivityId. The name comes before ActivityType here, an
        // order that Deserialize has to match.
        this.WriteInteger(this.ActivityId);
        this.WriteString(this.ActivityName);
        this.WriteInteger(this.ActivityType);
        this.WriteInteger(this.Enable);
        this.WriteString(this.StartTime);
        this.WriteString(this.EndTime);
    }

    public override void Deserialize(System.IO.Stream stream)
    {
		this.id = this.ActivityId = ReadInteger(stream);
        this.ActivityName = ReadString(stream);
        this.ActivityType = ReadInteger(stream);
        this.Enable = ReadInteger(stream);
        this.StartTime = ReadString(stream);
        this.EndTime = ReadString(stream);
    }

    [NoToLua]
    public static Dictionary<int, TableBase> Parser(System.IO.Stream stream)
    {
        // Rows follow the count back to back, and a repeated ActivityId throws from
        // Dictionary.Add.
        int _dataCount = TableBase.ReadVariant(stream);
        Dictionary<int, TableBase> _data = new Dictionary<int, TableBase>(_dataCount);
        for (int i = 0; i < _dataCount; ++i)
        {
            TimeLimitActivityTable _t = new TimeLimitActivityTable();
            _t.Deserialize(stream);
            _data.Add(_t.id, _t);
        }

        return _data;
    }

    [NoToLua]
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
            return null;

        Dictionary<object, object> _tables = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> _datas = new Dictionary<int, TableBase>(_tables.Count);
        foreach (KeyValuePair<object, object> _table in _tables)
        {
            int _key = (int)_table.Key;
            Dictionary<object, object> _dict = (Dictionary<object, object>)_table.Value;
            // A missing field or a wrong type throws, is logged with the key, and drops only this
            // activity.
            try
            {
				TimeLimitActivityTable _t = new TimeLimitActivityTable();
				_t.ActivityId = _t.id = _key;
				_t.ActivityType = (int)_dict["ActivityType"];
				_t.Enable = (int)_dict["Enable"];
				// The source field is called Name, not ActivityName.
				_t.ActivityName = (string)_dict["Name"];
				_t.StartTime = (string)_dict["StartTime"];
                _t.EndTime = (string)_dict["EndTime"];
                _datas.Add(_key, _t);
            }
            catch (Exception e)
            {
				Log.e("解析 TimeLimitActivityTable 表格失败：{0}, {1}", _key, e.StackTrace);
            }
        }

        return _datas;
    }
}
