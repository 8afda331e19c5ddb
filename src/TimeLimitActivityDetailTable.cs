/*
 * Describes each purchasable sub-entry of a limited-time activity: its prices, cost, duration,
 * icon and reward items. Converter flattens a two-level tree (activity id, then sub id, then
 * fields) into one dictionary keyed by a running counter. Parser and Deserialize key rows by
 * ActivitySubId instead. Serialize writes no separate id, so a binary row begins with ActivityId.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class TimeLimitActivityDetailTable : TableBase
{
	public TimeLimitActivityDetailTable()
	{
		
	}
    public int ActivityId
    {
        get;
        private set;
    }
    public int ActivitySubId
    {
        get;
        private set;
    }
    public int ActivitySubType
    {
        get;
        private set;
    }
    public int Price
    {
        get;
        private set;
    }
    public int OrigPrice
    {
        get;
        private set;
    }
    public int Cost
    {
        get;
        private set;
    }
    public int Duration
    {
        get;
        private set;
    }
    public string Icon
    {
        get;
        private set;
    }
	public ItemData[] Rewards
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

        this.WriteInteger(this.ActivityId);
        this.WriteInteger(this.ActivitySubId);
        this.WriteInteger(this.ActivitySubType);
        this.WriteInteger(this.Price);
        this.WriteInteger(this.OrigPrice);
        this.WriteInteger(this.Cost);
        this.WriteInteger(this.Duration);

        this.WriteString(this.Icon);

        // A null Rewards array is written as count 0 and reads back as an empty array. Each reward
        // then serializes itself in turn.
        int _RewardssSize = this.Rewards == null ? 0 : this.Rewards.Length;
        WriteVariant(ref stream, _RewardssSize);
        for (int i = 0; i < _RewardssSize; ++i)
        {
            this.Rewards[i].Serialize(ref stream);
        }
    }

    public override void Deserialize(System.IO.Stream stream)
    {
        this.ActivityId = ReadInteger(stream);
		// The sub id doubles as the row id, so Parser keys this table by ActivitySubId. Two
		// activities that share a sub id make its Dictionary.Add throw.
		this.id = this.ActivitySubId = ReadInteger(stream);
        this.ActivitySubType = ReadInteger(stream);
        this.Price = ReadInteger(stream);
        this.OrigPrice = ReadInteger(stream);
        this.Cost = ReadInteger(stream);
        this.Duration = ReadInteger(stream);

        this.Icon = ReadString(stream);

        int _RewardssSize = ReadVariant(stream);
        // Rewards is always replaced by a new array of the length read, and each slot is filled by
        // a fresh ItemData.
        this.Rewards = new ItemData[_RewardssSize];
        for (int i = 0; i < _RewardssSize; ++i)
        {
            this.Rewards[i] = new ItemData();
            this.Rewards[i].Deserialize(stream);
        }
    }

    [NoToLua]
    public static Dictionary<int, TableBase> Parser(System.IO.Stream stream)
    {
        int _dataCount = TableBase.ReadVariant(stream);
        Dictionary<int, TableBase> _data = new Dictionary<int, TableBase>(_dataCount);
        for (int i = 0; i < _dataCount; ++i)
        {
            TimeLimitActivityDetailTable _t = new TimeLimitActivityDetailTable();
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
        Dictionary<int, TableBase> _datas = new Dictionary<int, TableBase>();
		// The counter is shared across all activities, so ids run 0, 1, 2 over every sub-entry in
		// enumeration order. For example, activity 5 with subs 1 and 2 plus activity 7 with sub 1
		// yield ids 0 to 2.
		int _dataKey = 0;
        foreach (KeyValuePair<object, object> _table in _tables)
        {
            int _key = (int)_table.Key;
            Dictionary<object, object> _value = (Dictionary<object, object>)_table.Value;

            // Each inner key must be a boxed int sub id, and its value a dictionary of fields.
            foreach (KeyValuePair<object, object> _dict in _value)
            {
				int _innerKey = (int)_dict.Key;
				Dictionary<object, object> _innerValue = (Dictionary<object, object>)_dict.Value;
				try
				{
					TimeLimitActivityDetailTable _t = new TimeLimitActivityDetailTable();
					_t.ActivityId = _key;
                    _t.ActivitySubId = _innerKey;
                    // The source names differ for the two prices: CurrentPrice fills Price and
                    // OriginalPrice fills OrigPrice.
                    _t.ActivitySubType = (int)_innerValue["ActivitySubType"];
                    _t.Cost = (int)_innerValue["Cost"];
                    _t.Price = (int)_innerValue["CurrentPrice"];
                    _t.OrigPrice = (int)_innerValue["OriginalPrice"];    
                    _t.Duration = (int)_innerValue["Duration"];
                    _t.Icon = (string)_innerValue["Icon"];

                    List<object> _rewards = (List<object>)_innerValue["Rewards"];
                    // A null or empty Rewards list gives an empty array, never null.
                    if(_rewards != null && _rewards.Count > 0)
                    {
                        _t.Rewards = new ItemData[_rewards.Count];
                        for (int i = 0; i < _rewards.Count; i++)
						{
							_t.Rewards[i] = new ItemData();
							_t.Rewards[i].Parse(_rewards[i]);
						}
                    }
                    else
                    {
                        _t.Rewards = new ItemData[0];
                    }

					// The counter advances only for entries that reach this line, so an entry that
					// throws earlier leaves no gap in the ids.
					_t.id = _dataKey++;
					_datas.Add(_t.id, _t);
				}
				catch (Exception e)
				{
					// Only the outer activity id is logged here, not the sub id of the entry that
					// failed.
					Log.e("解析 TimeLimitActivityDetailTable 表格失败：{0}, {1}", _key, e.StackTrace);
				}
            }
        }

        return _datas;
    }
}
