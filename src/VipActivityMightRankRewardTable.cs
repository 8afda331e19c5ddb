#if UNITY_EDITOR
using UnityEngine;
#endif
using System;
using System.Collections.Generic;
using System.IO;

public partial class VipActivityMightRankRewardTable : TableBase
{
	public VipActivityMightRankRewardTable(){}

    public Int32 Groupid{ get; private set; }
    public Int32 ExtraMightLimit{ get; private set; }
    public List<Int32> Rankrange{ get; private set; }
    public ItemData[] Rewards{ get; private set; }
    public ItemData[] ExtraRewards{ get; private set; }
#region Generic Methods
    /// <summary>
    /// 释放资源。
    /// </summary>
	public override void Dispose()
	{
		if(Rankrange != null)
		{
			Rankrange.Clear();
		}
		Rankrange = null;
		if (Rewards != null)
		{
			for (int i= 0; i < Rewards.Length; i++)
			{
				Rewards[i].Dispose();
			}
			Rewards = null;
		}
		if (ExtraRewards != null)
		{
			for (int i= 0; i < ExtraRewards.Length; i++)
			{
				ExtraRewards[i].Dispose();
			}
			ExtraRewards = null;
		}
	}

    /// <summary>
    /// 序列化
    /// </summary>
    /// <param name="stream">流</param>
	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;
		this.WriteInteger(id);
		this.WriteInteger(Groupid);
		this.WriteInteger(ExtraMightLimit);
		int _RankrangeSize = Rankrange != null ? Rankrange.Count : 0;
		WriteVariant(ref stream, _RankrangeSize);
		for (int i = 0; i < _RankrangeSize; i++)
		{
			this.WriteInteger(Rankrange[i]);
		}
		ItemData.SerializeArray(ref stream,Rewards);
		ItemData.SerializeArray(ref stream,ExtraRewards);
    }

    /// <summary>
    ///  反序列化
    /// </summary>
    /// <param name="stream">流</param>
    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        Groupid = ReadInteger(stream);
        ExtraMightLimit = ReadInteger(stream);
        Int32 _RankrangeSize = ReadVariant(stream);
        Rankrange = new List<Int32>(_RankrangeSize);
        for (Int32 i = 0; i < _RankrangeSize; i++)
        {
            Rankrange.Add(ReadInteger(stream));
        }
        Rewards = ItemData.DeserializeArray(stream);
        ExtraRewards = ItemData.DeserializeArray(stream);
    }

    /// <summary>
    /// 筛选器(从文件进行解析)
    /// </summary>
    /// <param name="stream">流</param>
    /// <returns>反序列化完成的对象列表</returns>
#if UNITY_EDITOR
	public static Dictionary<Int32, TableBase> Processer(UnityEngine.TextAsset asset)
	{
		try
		{
            var insertJson = JsonUtil.DeserializeObject(asset.text) as Dictionary<object, object>;
	        byte[] data = Base64.Decode((string)insertJson["data"]);
            using (var memStream = new MemoryStream(data))
            {
                using(var streamObject = new StreamObject(memStream))
                {
                    return Parser(streamObject);
                }
            }
		}
		catch(System.Exception e)
		{
			throw new System.Exception(string.Format("解析错误:{0}", e.ToString()));
		}
	}
#endif
	public static Dictionary<Int32, TableBase> Parser(Stream stream)
	{
        Int32 count = ReadVariant(stream);
		var dic = new Dictionary<Int32, TableBase>(count);
        for (int i = 0; i < count; i++)
        {
            var data = new VipActivityMightRankRewardTable();
            data.Deserialize(stream);
			dic.Add(data.id, data);
        }
        return dic;
	}

	public static Dictionary<Int32, TableBase> Converter(object jsonData)
	{
		if(jsonData == null)
		{
			return null;
		}

		var dicObj = (System.Collections.Generic.Dictionary<object, object>)jsonData;

		var dic = new Dictionary<int, TableBase>(dicObj.Count);
		foreach(var kv in dicObj)
		{
			int key = (int)kv.Key;
            System.Collections.Generic.Dictionary<object, object> value = (System.Collections.Generic.Dictionary<object, object>)kv.Value;
            try
            {
                VipActivityMightRankRewardTable data = new VipActivityMightRankRewardTable();
                data.id = key;
				data.Groupid = (Int32)value["Groupid"];
				data.ExtraMightLimit = (Int32)value["ExtraMightLimit"];
                List<object> _RankrangeArray = (List<object>)value["Rankrange"];
                data.Rankrange = new List<Int32>(_RankrangeArray.Count);
                for (Int32 i = 0; i < _RankrangeArray.Count; i++)
                {
                    data.Rankrange.Add((Int32)_RankrangeArray[i]);
                }
                List<object> _RewardsArray = (List<object>)value["Rewards"];
                data.Rewards = new ItemData[_RewardsArray.Count];
                for (Int32 i = 0; i < _RewardsArray.Count; i++)
                {
                    ItemData _ = new ItemData();
					_.Parse(_RewardsArray[i]);
					data.Rewards[i] = _;
                }
                List<object> _ExtraRewardsArray = (List<object>)value["ExtraRewards"];
                data.ExtraRewards = new ItemData[_ExtraRewardsArray.Count];
                for (Int32 i = 0; i < _ExtraRewardsArray.Count; i++)
                {
                    ItemData _ = new ItemData();
					_.Parse(_ExtraRewardsArray[i]);
					data.ExtraRewards[i] = _;
                }

                dic.Add(key, data);
            }
            catch (System.Exception e)
            {
                Log.e("解析 " + typeof(VipActivityMightRankRewardTable).ToString() + " 表格失败：{0}, {1}", key, e.StackTrace); ;
            }
		}
		return dic;
	}
#endregion
}
