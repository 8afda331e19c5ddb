/*
 * Holds, per row id, a map from an integer key to a list of effect entries. Each entry has a type,
 * an effect name, a list of fellow integers it acts on, and an attribute list. Parser reads rows
 * through Deserialize, Converter builds them from a parsed dictionary tree, and Serialize writes
 * exactly the layout that Deserialize reads. The entry struct has no stream field of its own, so
 * it writes itself through the static TableBase helpers.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class TreasureAttrFellowTable  : TableBase
{   
    public TreasureAttrFellowTable()
    {

    }

    /// <summary>
    /// Slots of an Attribute list (TYPE, ATTR_KEY, ATTR_VALUE_NUM) and the kinds its TYPE slot holds
    /// (ATTR_VALUE: a flat value, ADD_BUFF_ID: a buff; any other kind is a percentage scale).
    /// </summary>
    public enum TYPE
    {
        TYPE = 0,
        ATTR_KEY = 1,
        ATTR_VALUE_NUM = 2,
        /// <summary>
        /// ATTR_VALUE shares the value 1 with ATTR_KEY, and ADD_BUFF_ID shares 2 with
        /// ATTR_VALUE_NUM. As a result, a switch over TYPE cannot list both names of a pair as
        /// separate cases.
        /// </summary>
        ATTR_VALUE = 1,
        ADD_BUFF_ID = 2,
    }

    /// <summary>
    /// This is a struct, so copies share the two list references. Clearing a list through one copy
    /// empties it for every copy, while assigning a property changes only that copy.
    /// </summary>
    public struct stAttrFellowParam
    {
        public int AttrType
        {
            get;
            set;
        }
        public string EffectName
        {
            get;
            set;
        }
        public List<int> ActingOnFellow
        {
            get;
            set;
        }
        public List<int> Attribute
        {
            get;
            set;
        }

        /// <summary>
        /// Empties both lists through their shared references, then nulls the fields of this copy
        /// only.
        /// </summary>
        public void Dispose()
        {
            if(null != ActingOnFellow)
            {
                ActingOnFellow.Clear();
            }
            ActingOnFellow = null;
            if(null != Attribute)
            {
                Attribute.Clear();
            }
            Attribute = null;
        }

        /// <summary>
        /// Layout: AttrType, EffectName, the count and items of ActingOnFellow, then the count and
        /// items of Attribute. A null list writes count 0; for example, ActingOnFellow [3, 8]
        /// writes 2, 3, 8.
        /// </summary>
        public void Serialize(ref Stream stream)
        {
            TableBase.WriteInteger(ref stream, AttrType);
            TableBase.WriteString(ref stream, EffectName);
            int _ActingOnFellowSize = null == ActingOnFellow ? 0 : ActingOnFellow.Count;
            TableBase.WriteVariant(ref stream, _ActingOnFellowSize);
            for (int i = 0; i < _ActingOnFellowSize; i++)
            {
                TableBase.WriteInteger(ref stream, ActingOnFellow[i]);
            }
            int _AttributeSize = null == Attribute ? 0 : Attribute.Count;
            TableBase.WriteVariant(ref stream, _AttributeSize);
            for (int i = 0; i < _AttributeSize; i++)
            {
                TableBase.WriteInteger(ref stream, Attribute[i]);
            }
        }

        /// <summary>
        /// Existing lists are cleared and reused; otherwise they are allocated with the count read
        /// as capacity. The read order matches Serialize.
        /// </summary>
        public void Deserialize(Stream stream)
        {
            AttrType = TableBase.ReadInteger(stream);
            EffectName = TableBase.ReadString(stream);
            int _ActingOnFellowSize = TableBase.ReadVariant(stream);
            if (null == ActingOnFellow)
            {
                ActingOnFellow = new List<int>(_ActingOnFellowSize);
            }
            else
            {
                ActingOnFellow.Clear();
            }
            for (int i = 0; i < _ActingOnFellowSize; ++i)
            {
                int _listitem;
                _listitem = TableBase.ReadInteger(stream);
                ActingOnFellow.Add(_listitem);
            }
            int _AttributeSize = TableBase.ReadVariant(stream);
            if (null == Attribute)
            {
                Attribute = new List<int>(_AttributeSize);
            }
            else
            {
                Attribute.Clear();
            }
            for (int i = 0; i < _AttributeSize; ++i)
            {
                int _listitem;
                _listitem = TableBase.ReadInteger(stream);
                Attribute.Add(_listitem);
            }
        }

    }
    /// <summary>
    /// Keyed by the integer keys of a row's source dictionary, and each value is an ordered list of
    /// entries.
    /// </summary>
    public Dictionary<int, List<stAttrFellowParam>> data
    {
        get;
        private set;
    }

    /// <summary>
    /// Each list element read here is a struct copy whose Dispose clears the shared lists. After
    /// that, the outer lists and the dictionary are cleared and data is set to null.
    /// </summary>
    public override void Dispose()
    {
        if(null != data)
        {
            foreach (var _listeach in data)
            {
                List<stAttrFellowParam> _keystValue;
                _keystValue = _listeach.Value;
                for (int i = 0; i < _keystValue.Count; ++i)
                {
                    _keystValue[i].Dispose();
                }
                _keystValue.Clear();
            }
            data.Clear();
            data = null;
        }
    }
    public override void Serialize(ref System.IO.Stream stream) 
    {
        this.stream = stream;
        this.WriteInteger(this.id);
        int _dataSize = null == this.data ? 0 : this.data.Count;
        WriteVariant(ref this.stream, _dataSize);
        foreach (var _modify_eachdatadatastKeystValue in data)
        {
            // Each map entry is written as its key, then the entry count, then each entry's own
            // layout.
            this.WriteInteger(_modify_eachdatadatastKeystValue.Key);
            List<stAttrFellowParam> _modify_eachdatadatastKeystValue_mydeserialize;
            _modify_eachdatadatastKeystValue_mydeserialize = _modify_eachdatadatastKeystValue.Value;
            int _modify_eachdatadatastKeystValueSize = null == _modify_eachdatadatastKeystValue_mydeserialize ? 0 : _modify_eachdatadatastKeystValue_mydeserialize.Count;
            WriteVariant(ref this.stream, _modify_eachdatadatastKeystValueSize);
            for(int i = 0; i < _modify_eachdatadatastKeystValueSize; i++)
            {
                _modify_eachdatadatastKeystValue_mydeserialize[i].Serialize(ref stream);
            }
        }
    }
    public override void Deserialize(System.IO.Stream stream) 
    {
        this.id = ReadInteger(stream);
        // Allocates or clears data, then reads each key followed by its count-prefixed list of
        // entries.
        int _dataSize = ReadVariant(stream);
        if (null == this.data)
        {
            this.data = new Dictionary<int, List<stAttrFellowParam>>(_dataSize);
        }
        else
        {
            this.data.Clear();
        }
        for (int i = 0; i < _dataSize; ++i)
        {
            int _key;
            _key = ReadInteger(stream);
            int _valueSize;
            _valueSize = ReadVariant(stream);
            List<stAttrFellowParam> _value;
            _value = new List<stAttrFellowParam>(_valueSize);
            for(int j = 0; j < _valueSize; j++)
            {
                stAttrFellowParam _listitem;
                _listitem = new stAttrFellowParam();
                // The struct is filled before Add, since Add stores a copy and later changes to
                // the local would not reach the list.
                _listitem.Deserialize(stream);
                _value.Add(_listitem);
            }
            // A repeated key inside one row makes Add throw, which aborts the load.
            this.data.Add(_key, _value);
        }
    }
    /// <summary>
    /// Rows follow the count back to back, and a repeated row id throws from Dictionary.Add.
    /// </summary>
    public static Dictionary<int, TableBase> Parser(System.IO.Stream stream)
    {
        int _dataCount = TableBase.ReadVariant(stream);
        Dictionary<int, TableBase> _data = new Dictionary<int, TableBase>(_dataCount);
        for (int i = 0; i < _dataCount; ++i)
        {
            TreasureAttrFellowTable _t = new TreasureAttrFellowTable();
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
            // These casts are outside the try, so a wrong-typed row key or value throws out of
            // Converter.
            int _key = (int)_table.Key;
            Dictionary<object, object> _dict = (Dictionary<object, object>)_table.Value;

            try
            {
                TreasureAttrFellowTable _t = new TreasureAttrFellowTable();
            _t.id = _key;
                if (null == _t.data)
                {
                    _t.data = new Dictionary<int, List<stAttrFellowParam>>(_dict.Count);
                }
                else
                {
                    _t.data.Clear();
                }
                // Each inner key must be a boxed int and its value a list of dictionaries. For
                // example, {1: [{AttrType, EffectName, ActingOnFellow, Attribute}]} gives data[1]
                // with one entry.
                foreach (KeyValuePair<object, object> _dictItem in _dict)
                {
                    int _dictItemKey = (int)_dictItem.Key;
                    List<object> _dictItemValue = (List<object>)_dictItem.Value;
                    List<stAttrFellowParam> _valueList = new List<stAttrFellowParam>(_dictItemValue.Count);
                    for (int i = 0; i < _dictItemValue.Count; ++i)
                    {
                        Dictionary<object, object> _listItemObj = (Dictionary<object, object>)_dictItemValue[i];
                        // All four fields are required. A missing name or a wrong type throws and
                        // drops the whole row, not just this entry.
                        stAttrFellowParam _listItemData = new stAttrFellowParam();
                        _listItemData.AttrType = (int)_listItemObj["AttrType"];
                        _listItemData.EffectName = (string)_listItemObj["EffectName"];
                        {
                            List<object> _listvalue = (List<object>)_listItemObj["ActingOnFellow"];
                            List<int> _valueList1 = new List<int>(_listvalue.Count);
                            for (int i1 = 0; i1 < _listvalue.Count; ++i1)
                            {
                                _valueList1.Add((int)_listvalue[i1]);
                            }
                            _listItemData.ActingOnFellow = _valueList1;
                        }
                        {
                            List<object> _listvalue = (List<object>)_listItemObj["Attribute"];
                            List<int> _valueList1 = new List<int>(_listvalue.Count);
                            for (int i1 = 0; i1 < _listvalue.Count; ++i1)
                            {
                                _valueList1.Add((int)_listvalue[i1]);
                            }
                            _listItemData.Attribute = _valueList1;
                        }
                        // The entry is complete before Add, because the list stores a copy of the
                        // struct.
                        _valueList.Add(_listItemData);
                    }
                    _t.data.Add(_dictItemKey, _valueList);
                }
                _datas.Add(_key, _t);
            }
            catch (Exception e)
            {
                // The failing row is logged by its key and left out, and the loop continues with
                // the next row.
                Log.e("解析 TreasureAttrFellowTable 表格失败：{0}, {1}", _key, e.StackTrace);
            }
        }

        return _datas;
    }
}
