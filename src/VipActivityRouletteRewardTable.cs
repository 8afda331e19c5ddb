#if UNITY_EDITOR
using UnityEngine;
#endif
using System;
using System.Collections.Generic;
using System.IO;

public partial class VipActivityRouletteRewardTable : TableBase
{
	public VipActivityRouletteRewardTable(){}

    public Int32 Groupid{ get; private set; }
    public Int32 IIndex{ get; private set; }
    public Int32 Cost{ get; private set; }
    public Dictionary<Int32, List<Int32>> CostRewards{ get; private set; }
#region Generic Methods
    /// <summary>
    /// 释放资源。
    /// </summary>
	public override void Dispose()
	{
		if (CostRewards != null)
		{
			foreach (KeyValuePair<int, List<int>> kvp in CostRewards)
			{
				kvp.Value.Clear();
			}
			CostRewards.Clear();
			CostRewards = null;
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
		this.WriteInteger(IIndex);
		this.WriteInteger(Cost);
		int _CostRewardsSize = CostRewards != null ? CostRewards.Count : 0;
		WriteVariant(ref stream, _CostRewardsSize);
		if (CostRewards != null)
		{
			foreach (var kv in CostRewards)
			{
				this.WriteInteger(kv.Key);
				int _CostRewardsSize2 = kv.Value != null ? kv.Value.Count : 0;
				WriteVariant(ref stream, _CostRewardsSize2);
				for (int i = 0; i < _CostRewardsSize2; i++)
				{
					this.WriteInteger(kv.Value[i]);
				}
			}
		}
    }

    /// <summary>
    ///  反序列化
    /// </summary>
    /// <param name="stream">流</param>
    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        Groupid = ReadInteger(stream);
        IIndex = ReadInteger(stream);
        Cost = ReadInteger(stream);
        int _CostRewardsSize = ReadVariant(stream);
		if (CostRewards == null)
		{
			CostRewards = new Dictionary<Int32, List<Int32>> ();
		}
		else
		{
			CostRewards.Clear();
		}
		for (int i = 0; i < _CostRewardsSize; i++)
		{
			var CostRewards_Key = ReadInteger(stream);
			int _CostRewards_ValueSize = ReadVariant(stream);
			List<Int32> CostRewards_Value = new List<Int32>(_CostRewards_ValueSize);
			for (Int32 j = 0; j < _CostRewards_ValueSize; j++)
			{
				CostRewards_Value.Add(ReadInteger(stream));
			}
			CostRewards.Add(CostRewards_Key, CostRewards_Value);
		}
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
            var data = new VipActivityRouletteRewardTable();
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
                VipActivityRouletteRewardTable data = new VipActivityRouletteRewardTable();
				data.CostRewards = new Dictionary<Int32, List<Int32>>();
                data.id = key;
				data.IIndex = (Int32)value["IIndex"];
				data.Cost = (Int32)value["Cost"];
				data.Groupid = (Int32)value["Groupid"];
				var _Rewards = new List<Int32>();
				List<object> _array = (List<object>)value["Rewards"];
				foreach(var value_1 in _array)
				{
					var value_2 = (List<object>)value_1;
					_Rewards.Add((Int32)value_2[0]);
				}
				if(data.CostRewards == null)
				{
					data.CostRewards = new Dictionary<Int32, List<Int32>>();
				}
				else
				{
					data.CostRewards.Clear();
				}
				data.CostRewards.Add(data.Cost, _Rewards);

                dic.Add(key, data);
            }
            catch (System.Exception e)
            {
                Log.e("解析 " + typeof(VipActivityRouletteRewardTable).ToString() + " 表格失败：{0}, {1}", key, e.StackTrace); ;
            }
		}
		return dic;
	}
#endregion
}
