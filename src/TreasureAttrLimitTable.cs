/*
 * Holds, per row id, a map from an integer key to a list of integer lists. Parser reads rows
 * through Deserialize, and Converter builds them from a parsed dictionary tree. Serialize writes
 * the same nested, count-prefixed layout that Deserialize reads. The stAttrLimitParam struct wraps
 * the nested lists and reads and writes itself with the static TableBase helpers.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class TreasureAttrLimitTable  : TableBase
{   
    public TreasureAttrLimitTable()
    {

    }

    /// <summary>
    /// The struct's only field is a list reference, so every copy shares the same nested lists.
    /// </summary>
    public struct stAttrLimitParam
    {
        public List<List<int>> Attr
        {
            get;
            set;
        }

        /// <summary>
        /// Clears each inner list and then the outer list through the shared references, then nulls
        /// Attr on this copy only.
        /// </summary>
        public void Dispose()
        {
            if(null != Attr)
            {
                for (int i = 0; i < Attr.Count; ++i)
                {
                    Attr[i].Clear();
                }
                Attr.Clear();
                Attr = null;
            }
        }

        /// <summary>
        /// Writes the outer count, then each inner list as its count followed by its integers. For
        /// example, Attr [[1, 2], [3]] writes 2, 2, 1, 2, 1, 3, and a null Attr writes only 0.
        /// </summary>
        public void Serialize(ref Stream stream)
        {
            int _AttrSize = null == Attr ? 0 : Attr.Count;
            TableBase.WriteVariant(ref stream, _AttrSize);
            for (int i = 0; i < _AttrSize; i++)
            {
                List<int> _list = Attr[i];
                int _listCount = _list.Count;
                TableBase.WriteVariant(ref stream, _listCount);
                for (int j = 0; j < _listCount; j++)
                {
                    TableBase.WriteInteger(ref stream, _list[j]);
                }
            }
        }

        public void Deserialize(Stream stream)
        {
            // Inner lists are always newly allocated with the count read as capacity; only the
            // outer list is reused after clearing.
            int _AttrSize = TableBase.ReadVariant(stream);
            if (null == Attr)
            {
                Attr = new List<List<int>>(_AttrSize);
            }
            else
            {
                Attr.Clear();
            }
            for (int i = 0; i < _AttrSize; ++i)
            {
                int _listitem;
                _listitem = TableBase.ReadVariant(stream);
                List<int> _value;
                _value = new List<int>(_listitem);
                for(int j = 0; j < _listitem; j++)
                {
                    int _listitem1;
                    _listitem1 = TableBase.ReadInteger(stream);
                    _value.Add(_listitem1);
                }
                Attr.Add(_value);
            }
        }

    }
    public Dictionary<int, stAttrLimitParam> data
    {
        get;
        private set;
    }

    public override void Dispose()
    {
        if(null != data)
        {
            // Value returns a copy of the struct, but its Dispose still empties the shared lists
            // before the dictionary is cleared.
            foreach (var _dictDatasEach in data)
            {
                _dictDatasEach.Value.Dispose();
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
        // Each entry is the key followed by the struct's own layout. There is no per-key count,
        // because each key holds exactly one struct.
        foreach (var _modify_eachdatadatastKeystValue in data)
        {
            this.WriteInteger(_modify_eachdatadatastKeystValue.Key);
            stAttrLimitParam _modify_eachdatadatastKeystValue_mydeserialize;
            _modify_eachdatadatastKeystValue_mydeserialize = _modify_eachdatadatastKeystValue.Value;
            _modify_eachdatadatastKeystValue_mydeserialize.Serialize(ref stream);
        }
    }
    public override void Deserialize(System.IO.Stream stream) 
    {
        this.id = ReadInteger(stream);
        // The number of keys is read first, then that many key and struct pairs.
        int _dataSize = ReadVariant(stream);
        if (null == this.data)
        {
            this.data = new Dictionary<int, stAttrLimitParam>(_dataSize);
        }
        else
        {
            this.data.Clear();
        }
        for (int i = 0; i < _dataSize; ++i)
        {
            int _key;
            _key = ReadInteger(stream);
            stAttrLimitParam _value;
            // The struct is filled before Add, since the dictionary stores a copy of it.
            _value = new stAttrLimitParam();
            _value.Deserialize(stream);
            this.data.Add(_key, _value);
        }
    }
    /// <summary>
    /// Rows follow the count back to back, and a repeated row id throws from Dictionary.Add, which
    /// stops the load.
    /// </summary>
    public static Dictionary<int, TableBase> Parser(System.IO.Stream stream)
    {
        int _dataCount = TableBase.ReadVariant(stream);
        Dictionary<int, TableBase> _data = new Dictionary<int, TableBase>(_dataCount);
        for (int i = 0; i < _dataCount; ++i)
        {
            TreasureAttrLimitTable _t = new TreasureAttrLimitTable();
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
                TreasureAttrLimitTable _t = new TreasureAttrLimitTable();
            _t.id = _key;
                if (null == _t.data)
                {
                    _t.data = new Dictionary<int, stAttrLimitParam>(_dict.Count);
                }
                else
                {
                    _t.data.Clear();
                }
                foreach (KeyValuePair<object, object> _dictItem in _dict)
                {
                    int _dictItemKey = (int)_dictItem.Key;
                    // Each inner value must be a dictionary whose Attr field is a list of lists of
                    // boxed ints. For example, {2: {Attr: [[1, 2], [3]]}} gives data[2].Attr with
                    // two lists.
                    Dictionary<object, object> _listItemObj = (Dictionary<object, object>)_dictItem.Value;
                    stAttrLimitParam _listItemData = new stAttrLimitParam();
                    {
                        List<object> _listvalue = (List<object>)_listItemObj["Attr"];
                        List<List<int>> _valueList = new List<List<int>> (_listvalue.Count);
                        for (int i = 0; i < _listvalue.Count; ++i)
                        {
                            {
                                // A non-list element or a non-int item throws. The error is logged
                                // with the row key, and the whole row is dropped.
                                List<object> _listvalue4 = (List<object>)_listvalue[i];
                                List<int> _valueList5 = new List<int>(_listvalue4.Count);
                                for (int i6 = 0; i6 < _listvalue4.Count; ++i6)
                                {
                                    _valueList5.Add((int)_listvalue4[i6]);
                                }
                                _valueList.Add(_valueList5);
                            }
                        }
                        _listItemData.Attr = _valueList;
                    }
                    // A repeated inner key cannot occur here, because the keys come from a
                    // dictionary, so Add fails only on a wrong type upstream.
                    _t.data.Add(_dictItemKey, _listItemData);
                }
                _datas.Add(_key, _t);
            }
            catch (Exception e)
            {
                Log.e("解析 TreasureAttrLimitTable 表格失败：{0}, {1}", _key, e.StackTrace);
            }
        }

        return _datas;
    }
}
