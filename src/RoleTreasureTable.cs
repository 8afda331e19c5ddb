/*
 * Holds one treasure row per id whose data maps an inner key to a struct of Quality, two icon
 * strings, a Description and a ReqData array of ItemData. Parser reads a row count and calls
 * Deserialize for each row in the field order Serialize writes, while Converter builds rows from
 * parsed JSON. Translate looks up Description through MLManager, and Dispose releases the ReqData
 * items before dropping the dictionary.
 */
using System.IO;
using System;
using System.Collections.Generic;

public class RoleTreasureTable : TableBase
{
    public Dictionary<int, stRoleTreasureParam> data { get; private set; }

    public override void Dispose()
    {
        if(data != null)
        {
            // de.Value is a struct copy: the ReqData items it disposes are shared, but its nulling
            // of ReqData touches only the copy, and the Clear below removes the entries anyway.
            foreach (var de in data)
            {
                de.Value.Dispose();
            }

            data.Clear();
            data = null;
        }
    }

    /// <summary>
    /// Per entry: key, Quality, BigIcon, Description, Icon, then ReqData through
    /// ItemData.SerializeArray; Deserialize reads the same order, and a null data is written as
    /// count 0.
    /// </summary>
    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;

        this.WriteInteger(id);
        int data_Length = data == null ? 0 : data.Count;
        WriteVariant(ref this.stream, data_Length);
        if(data != null)
        {
            foreach (KeyValuePair<int, stRoleTreasureParam> _kp in data)
            {
                this.WriteInteger(_kp.Key);
                stRoleTreasureParam _value = _kp.Value;
                this.WriteInteger(_value.Quality);
                this.WriteString(_value.BigIcon);
                this.WriteString(_value.Description);
                this.WriteString(_value.Icon);
                ItemData.SerializeArray(ref stream, _value.ReqData);
            }
        }
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        int data_Length = ReadVariant(stream);
        // An existing dictionary is cleared and reused; a repeated inner key makes Add throw.
        if(data == null)
            data = new Dictionary<int, stRoleTreasureParam>(data_Length);
        else
            data.Clear();
        for (int data_Index = 0; data_Index < data_Length; ++data_Index)
        {
            int data_Key;
            data_Key = ReadInteger(stream);
            stRoleTreasureParam data_Value;
            data_Value = new stRoleTreasureParam();
            data_Value.Quality = ReadInteger(stream);
            data_Value.BigIcon = ReadString(stream);
            data_Value.Description = ReadString(stream);
            data_Value.Icon = ReadString(stream);
            data_Value.ReqData = ItemData.DeserializeArray(stream);
            data.Add(data_Key, data_Value);
        }
    }

    /// <summary>
    /// Rows are read back to back without length prefixes, so one misread row shifts all later
    /// ones; a duplicate id throws and ends the parse.
    /// </summary>
    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        int Length = ReadVariant(stream);
        Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(Length);
        for (int i = 0; i < Length; ++i)
        {
            RoleTreasureTable obj = new RoleTreasureTable();
            obj.Deserialize(stream);
            dict.Add(obj.id, obj);
        }
        return dict;
    }

    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if(jsonData == null)
            return null;
        Dictionary<object, object> jsonObject = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(jsonObject.Count);
        foreach(KeyValuePair<object, object> kp in jsonObject)
        {
            // The key and value casts run outside the try and escape Converter on failure; errors
            // inside the try log the id and drop only that row.
            int Key = (int)kp.Key;
            Dictionary<object, object> Value = (Dictionary<object, object>)kp.Value;
            try
            {
                RoleTreasureTable obj = new RoleTreasureTable();
                obj.id = Key;
                if(obj.data == null)
                    obj.data = new Dictionary<int, stRoleTreasureParam>(Value.Count);
                else
                    obj.data.Clear();
                foreach(KeyValuePair<object, object> temp_kp in Value)
                {
                    int data_Key = (int)temp_kp.Key;
                    Dictionary<object, object> data_Value = (Dictionary<object, object>)temp_kp.Value;
                    stRoleTreasureParam _temp = new stRoleTreasureParam();
                    // All five field names are required: Quality must be a boxed int, the three
                    // texts strings, and ReqData a list whose elements are handed to
                    // ItemData.Parse one by one in order.
                    _temp.Quality = (int)data_Value["Quality"];
                    _temp.BigIcon = (string)data_Value["BigIcon"];
                    _temp.Description = (string)data_Value["Description"];
                    _temp.Icon = (string)data_Value["Icon"];
                    List<object> _stReqDataList = (List<object>)data_Value["ReqData"];
                    _temp.ReqData = new ItemData[_stReqDataList.Count];
                    for(int ReqData_Index = 0; ReqData_Index < _stReqDataList.Count; ++ReqData_Index)
                    {
                        ItemData stReqDataVal = new ItemData();
                        stReqDataVal.Parse(_stReqDataList[ReqData_Index]);
                        _temp.ReqData[ReqData_Index] = stReqDataVal;
                    }
                    obj.data.Add(data_Key, _temp);
                }
                dict.Add(Key, obj);
            }
            catch(Exception e)
            {
                Log.e("解析 RoleTreasureTable 表格失败：{0}, {1}", Key, e.StackTrace);
            }
        }
        return dict;
    }

    /// <summary>
    /// data must be non-null. Each struct is copied, translated and stored in a new dictionary that
    /// replaces data, because translating _kp.Value directly would change only a temporary copy.
    /// </summary>
    public override void Translate()
    {
        Dictionary<int, stRoleTreasureParam> temp_data = new Dictionary<int, stRoleTreasureParam>();
        foreach(KeyValuePair<int, stRoleTreasureParam> _kp in data)
        {
            stRoleTreasureParam _value = _kp.Value;
            _value.Translate();
            temp_data[_kp.Key] = _value;
        }
        data = temp_data;
    }

    public struct stRoleTreasureParam
    {
        public int Quality { get; set; }
        public string BigIcon { get; set; }
        public string Description { get; set; }
        public string Icon { get; set; }
        public ItemData[] ReqData { get; set; }
        public void Translate()
        {
            Description = MLManager.GetString(Description);
        }

        /// <summary>
        /// Disposes each ReqData item, then nulls the array on this instance only; copies keep
        /// their reference to the same disposed items.
        /// </summary>
        public void Dispose()
        {
            if(ReqData != null)
            {
                for(int ReqData_Index = 0; ReqData_Index < ReqData.Length; ReqData_Index++)
                {
                    ReqData[ReqData_Index].Dispose();
                }
                ReqData = null;
            }
        }
    }
}
