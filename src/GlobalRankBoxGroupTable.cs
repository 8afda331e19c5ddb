/*
 * Loads box-group rows for the ranked mode. Each record owns a map from an integer key to a cost
 * list of ItemData and a box id. Records come either from a binary stream, through Parser calling
 * Deserialize once per record, or from already-decoded dictionaries through Converter. Serialize
 * writes exactly the layout Deserialize reads back, and Dispose releases the nested items and
 * drops the map, so a disposed record must be loaded again before use.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 全服争霸宝箱组合
/// </summary>
public class GlobalRankBoxGroupTable : TableBase
{
    #region 公开属性

    /// <summary>
    /// Null until Deserialize or Converter fills it; Serialize treats a null map as zero entries.
    /// </summary>
    public Dictionary<int, stGlobalRankBoxGroupParam> data { get; private set; }

    #endregion

    /// <summary>
    /// One value of the map. The stream carries no field tags, so Serialize and Deserialize must
    /// keep the same order: cost array first, box id second.
    /// </summary>
    public struct stGlobalRankBoxGroupParam
    {
        /// <summary>
        /// 消耗
        /// </summary>
        public ItemData[] Cost { get; set;}
        public int BoxId { get; set;}

        /// <summary>
        /// Disposes each cost item and then drops the array; a null array is left untouched.
        /// </summary>
        public void Dispose(){
            if (Cost !=null){
            
                for (int i = 0; i < Cost.Length; ++i){
                    Cost[i].Dispose();
                }
                Cost = null;
            }
        }

        public void Serialize(ref System.IO.Stream stream){
            ItemData.SerializeArray(ref stream, Cost);
            WriteInteger(ref stream, BoxId);
        }

        public void Deserialize(System.IO.Stream stream){
            Cost = ItemData.DeserializeArray(stream);
            BoxId = ReadInteger(stream);
        }

    }

    #region 内部方法

    public override void Dispose()
    {
        if (data != null){
            foreach(var kv in data){
                kv.Value.Dispose();
            }
            data.Clear();
            data = null;
        }
	}

    /// <summary>
    /// Layout: record id, variant-encoded entry count, then for each entry its int key followed by
    /// the struct's own fields.
    /// </summary>
    public override void Serialize (ref System.IO.Stream stream)
	{
		// Stored first because the one-argument WriteInteger calls below write through this field
		// rather than a parameter.
		this.stream = stream;
        WriteInteger(id);
        
        int dataLength = data==null?0:data.Count;
        WriteVariant(ref this.stream, dataLength);
        if (data != null){
            foreach(var kv in data){
                WriteInteger(kv.Key);
                kv.Value.Serialize(ref stream);
            }
        }
	}

    /// <summary>
    /// Reads the layout Serialize writes. An existing map is cleared and refilled instead of
    /// replaced.
    /// </summary>
    public override void Deserialize (System.IO.Stream stream)
	{
        id = ReadInteger(stream);
        int dataLength = ReadVariant(stream);
        if (data == null){
            data = new Dictionary<int, stGlobalRankBoxGroupParam>(dataLength);
        }
        else{
            data.Clear();
        }
        // A count of 0 leaves an empty map, not a null one.
        for (int i = 0; i < dataLength; ++i){
            int k = ReadInteger(stream);
            stGlobalRankBoxGroupParam param = new stGlobalRankBoxGroupParam();
            param.Deserialize(stream);
            // A key repeated in the stream makes Dictionary.Add throw and stops the read.
            data.Add(k , param);
        }
	}

	/// <summary>
	/// Reads a variant record count and then that many records in turn, keyed by each record's own
	/// id; two records with the same id make Add throw and abort the whole parse.
	/// </summary>
	public static Dictionary<int, TableBase> Parser(System.IO.Stream stream)
	{
	    var length = TableBase.ReadVariant(stream);
		var dataList = new Dictionary<int, TableBase>(length);
		for (int i = 0; i < length; i++)
		{
			var data = new GlobalRankBoxGroupTable();
			data.Deserialize (stream);
			dataList.Add (data.id, data);
		}
		return dataList;
	}

    /// <summary>
    /// 如果没有空的变长表会返回null
    /// </summary>
	public static Dictionary<int, TableBase> Converter(object jsonData)
	{
        if (jsonData == null){
            return null;
        }
        // Input must be a dictionary from row id to row dictionary.
        var rawDataList = (Dictionary<object, object>)jsonData;
        var res = new Dictionary<int, TableBase>(rawDataList.Count);
        foreach(var iter in rawDataList)
        {
            // This cast runs outside the try, so a key that is not a boxed int ends the whole
            // conversion instead of skipping one row.
            var _id = (int)iter.Key;
            var dl = (Dictionary<object, object>)iter.Value;
            
            try
            {
                var data = new GlobalRankBoxGroupTable();
                data.id = _id;


                if (data.data == null){
                    data.data = new Dictionary<int, stGlobalRankBoxGroupParam>(dl.Count);
                }
                else{
                    data.data.Clear();
                }
                foreach(var iter2 in dl){
                    var _key = (int)iter2.Key;
                    var _rawobj = (Dictionary<object, object>)iter2.Value;
                    {//new value
                        stGlobalRankBoxGroupParam _value = new stGlobalRankBoxGroupParam();

                        {//cost
                            // Each entry needs "cost", a list whose elements ItemData.Parse reads,
                            // and "box_id"; a missing key or wrong type throws into the catch
                            // below.
                            List<object> _list = (List<object>)_rawobj["cost"];
                            _value.Cost = new ItemData[_list.Count];
                            for (int i1 = 0; i1 < _list.Count; ++i1){
                                ItemData cost = new ItemData();
                                cost.Parse(_list[i1]);
                                _value.Cost[i1] = cost;
                            }
                        }


                        _value.BoxId = (int)_rawobj["box_id"];

                        data.data.Add(_key, _value);
                    }

                }
                res.Add(_id, data);
            }
            catch(Exception ex)
            {
                // A failing row is logged with its id and stack trace and left out, so the result
                // can hold fewer rows than the input.
                Log.e("解析 GlobalRankBoxGroupTable 表格失败：{0}, {1}", _id, ex.StackTrace);
            }
        }

        return res;
	}

	#endregion

}
