/*
 * Stores timed rewards for the gold-clash scene. Each record maps int keys to a time node and an
 * ItemData array, kept in a private map that callers reach only through the lookup methods. Parser
 * and Deserialize fill it from a stream, and Converter fills it from decoded dictionaries.
 * Serialize writes key, time node, variant item count and each item, mirrored by Deserialize. The
 * lookups read the map directly, so it must be loaded first, and it is null again after Dispose.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using System.Runtime.InteropServices;

/// <summary>
/// 金币争霸场景奖励
/// </summary>
public class GoldClashRewardsTable : TableBase
{
	#region 公开属性

    /// <summary>
    /// Null until Deserialize or Converter fills it.
    /// </summary>
    Dictionary<int, stGoldClashRewardsParam> data { get; set;}

	#endregion
    /// <summary>
    /// Nested with no access modifier, so it is private to this class.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    struct stGoldClashRewardsParam{
        /// <summary>
        /// 奖励时间点
        /// </summary>
        public int time_node { get; set;}
        public ItemData[] Items { get; set;}
        
        /// <summary>
        /// Disposes each item and drops the array; a null array is skipped.
        /// </summary>
        public void Dispose(){
            if (Items !=null)
            {
            
                for(int i = 0; i < Items.Length; ++i)
                    Items[i].Dispose();
                Items = null;
            }
        }

    }
	#region 公开方法
	
    /// <summary>
    /// 获取对应索引的奖励物品信息
    /// </summary>
    public ItemData[] GetRewardByIndex(int idx)
    {
        // idx is a map key, not a position; a missing key returns null.
        stGoldClashRewardsParam stParam;
        if (data.TryGetValue(idx, out stParam))
            return stParam.Items;
        return null;
    }

    /// <summary>
    /// 获取奖励数量
    /// </summary>
    public int GetRewardNum()
    {
        // A loop from 0 to this count over GetRewardByIndex reaches every entry only when the keys
        // are exactly 0 to count-1. Keys {1,2,3} would give null at 0 and never reach 3.
        return data.Count;
    }

    /// <summary>
    /// 获取对应索引的可领取时刻信息
    /// </summary>
    public int GetTimeNodeByIndex(int idx)
    {
        stGoldClashRewardsParam stParam;
        if (data.TryGetValue(idx, out stParam))
            return stParam.time_node;
        // -1 marks a missing key.
        return -1;
    }

	#endregion
	
	#region 内部方法

	///表格释放
	[NoToLua]
	public override void Dispose()
	{
        if (data != null)
		{
            foreach(var kv in data){
                kv.Value.Dispose();
            }
            data.Clear();
            data = null;
		}
	}
    /// <summary>
    /// 序列化
    /// </summary>
    [NoToLua]
    public override void Serialize (ref System.IO.Stream stream)
	{
		this.stream = stream;
        WriteInteger(id);

        // A null map is written as zero entries.
        int dataLength = data==null?0:data.Count;
        WriteVariant(ref this.stream, dataLength);
        if (data != null){
            foreach(var kv in data){

                WriteInteger(kv.Key);
                stGoldClashRewardsParam param = kv.Value;

                WriteInteger(param.time_node); 

                int Itemslength = param.Items.Length;
                // The item count goes ahead of the items so Deserialize can size the array before
                // reading them.
                WriteVariant(ref this.stream, Itemslength);
                for (int i = 0; i < Itemslength; ++i){
                    param.Items[i].Serialize(ref stream);
                }
            }
            
        }

    }

    /// <summary>
    /// 反序列化
    /// </summary>
    [NoToLua]
    public override void Deserialize (System.IO.Stream stream)
	{
        id = ReadInteger(stream);

        // Reads in the same order Serialize writes; an existing map is cleared and reused.
        int dataLength = ReadVariant(stream);
        if (data == null){
            data = new Dictionary<int, stGoldClashRewardsParam>(dataLength);
        }
        else{
            data.Clear();
        }
        for (int i = 0; i < dataLength; ++i){
            int k = ReadInteger(stream);
            stGoldClashRewardsParam param = new stGoldClashRewardsParam();

            param.time_node = ReadInteger(stream); 
            int ItemsLength = ReadVariant(stream);
            // Sized from the stored count; a count of 0 gives an empty array, not null.
            param.Items = new ItemData[ItemsLength];
            for (int j = 0; j < ItemsLength; ++j){
                ItemData item = new ItemData();
                item.Deserialize(stream);
                param.Items[j] = item;
            }
            // A repeated key throws from Add.
            data.Add(k , param);
        }
		
	}

    /// <summary>
    /// 解析器
    /// </summary>
    [NoToLua]
	public static Dictionary<int, TableBase> Parser(System.IO.Stream stream)
	{
	    // Record count, then records keyed by id; a duplicate id aborts the parse.
	    var length = TableBase.ReadVariant(stream);
		var dataList = new Dictionary<int, TableBase>(length);
		for (int i = 0; i < length; i++)
		{
			var data = new GoldClashRewardsTable();
			data.Deserialize (stream);
			dataList.Add (data.id, data);
		}
		return dataList;
	}

    /// <summary>
    /// 转换器
    /// </summary>
    [NoToLua]
	public static Dictionary<int, TableBase> Converter(object jsonData)
	{
        if (jsonData == null){
            return null;
        }
        var rawDataList = (Dictionary<object, object>)jsonData;
        var res = new Dictionary<int, TableBase>(rawDataList.Count);
        foreach(var iter in rawDataList)
        {
            // Cast outside the try; a non-int key ends the whole conversion.
            var _id = (int)iter.Key;
            var dl = (Dictionary<object, object>)iter.Value;
            
            try
            {
                var data = new GoldClashRewardsTable();
                data.id = _id;



                if (data.data == null){
                    data.data = new Dictionary<int, stGoldClashRewardsParam>(dl.Count);
                }
                else{
                    data.data.Clear();
                }
                foreach(var iter2 in dl){
                    var _key = (int)iter2.Key;
                    var _rawobj = (Dictionary<object, object>)iter2.Value;
                    {//new value
                        stGoldClashRewardsParam _value = new stGoldClashRewardsParam();

                        // Each entry needs an int "time_node" and a "reward" list, which fills
                        // Items. A missing key or wrong type throws into the catch.
                        _value.time_node = (int)_rawobj["time_node"]; 

                        {//reward
                            List<object> _list = (List<object>)_rawobj["reward"];
                            _value.Items = new ItemData[_list.Count];
                            for (int i1 = 0; i1 < _list.Count; ++i1){
                                ItemData item = new ItemData();
                                item.Parse(_list[i1]);
                                _value.Items[i1] = item;
                            }
                        }



                        data.data.Add(_key, _value);
                    }

                }
                res.Add(_id, data);
            }
            catch(Exception ex)
            {
               // The failing row is logged with its id and stack trace and left out of the result.
               Log.e("解析 GoldSceneTable 表格失败：{0}, {1}", _id, ex.StackTrace);
            }
        }

        return res;
	}

	#endregion

}
