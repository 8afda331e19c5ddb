#if UNITY_EDITOR
using UnityEngine;
#endif
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential,Size = 1)]
public partial struct stVipActivityParam
{
    public Int32 ActivityId{ get; set; }
    public Int32 ActivityNum{ get; set; }
    public Int32 ActivityType{ get; set; }
    public Int32 ActivityGroupId{ get; set; }
    public ItemData[] GiftList{ get; set; }
    public Int32[] ExtraArgs{ get; set; }
	public void Dispose()
	{
		if (GiftList != null)
		{
			int count = GiftList.Length;
			for (int i = 0; i < count; i++)
			{
				GiftList[i].Dispose();
			}
			GiftList = null;
		}
		if (ExtraArgs != null)
		{
		    ExtraArgs = null;
		}
	}
}

public partial class VipActivityTable : TableBase
{
	public VipActivityTable(){}

    public stVipActivityParam[] data{ get; private set; }

    public stVipActivityParam[] GetSortedDataByActivityNum()
    {
        List<stVipActivityParam> newData = new List<stVipActivityParam>();
        for (int i = 0; i < data.Length; i++)
        {
            stVipActivityParam temp = data[i];
            bool isFind = false;
            for (int j = 0; j < newData.Count; j++)
            {
                if (temp.ActivityNum < newData[j].ActivityNum)
                {
                    newData.Insert(j, temp);
                    isFind = true;
                    break;
                }
            }

            if (!isFind)
            {
                newData.Add(temp);
            }
        }

        return newData.ToArray();
    }

    public Int32 ActivityType{ get; private set; }
    public Int32 ActivityGroupId{ get; private set; }
#region Generic Methods
    /// <summary>
    /// 释放资源。
    /// </summary>
	public override void Dispose()
	{
		if (data != null)
		{
		    for (int i = 0; i < data.Length; i++)
		    {
		        data[i].Dispose();
		    }
		    data = null;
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
		this.WriteInteger(ActivityType);
		this.WriteInteger(ActivityGroupId);
		int _datasize = (null == data) ? 0 : data.Length;
		WriteVariant(ref this.stream, _datasize);
		for (int i = 0; i < _datasize; i++)
		{
			var _data = data[i];
			this.WriteInteger(_data.ActivityId);
			this.WriteInteger(_data.ActivityNum);
			this.WriteInteger(_data.ActivityType);
			this.WriteInteger(_data.ActivityGroupId);
			int _ExtraArgssize = (null == _data.ExtraArgs) ? 0 : _data.ExtraArgs.Length;
		    TableBase.WriteVariant(ref stream, _ExtraArgssize);	
			for (int j = 0; j < _ExtraArgssize; j++)
			{
				this.WriteInteger(_data.ExtraArgs[j]);
			}
			int _GiftListsize = (null == _data.GiftList) ? 0 : _data.GiftList.Length;
		    TableBase.WriteVariant(ref stream, _GiftListsize);	
			for (int j = 0; j < _GiftListsize; j++)
			{
				_data.GiftList[j].Serialize(ref stream);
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
        ActivityType = ReadInteger(stream);
        ActivityGroupId = ReadInteger(stream);
        int _datasize = ReadVariant(stream);
        this.data = new stVipActivityParam[_datasize];
        for (int i = 0; i < _datasize; i++)
        {
            stVipActivityParam _data = new stVipActivityParam();
            _data.ActivityId = ReadInteger(stream);
            _data.ActivityNum = ReadInteger(stream);
            _data.ActivityType = ReadInteger(stream);
            _data.ActivityGroupId = ReadInteger(stream);
            int _ExtraArgssize = ReadVariant(stream);
            _data.ExtraArgs = new Int32[_ExtraArgssize];
            for (int j = 0; j < _ExtraArgssize; j++)
            {
                _data.ExtraArgs[j] = ReadInteger(stream);
            }
            int _GiftListsize = ReadVariant(stream);
            _data.GiftList = new ItemData[_GiftListsize];
            for (int j = 0; j < _GiftListsize; j++)
            {
				ItemData gettedGiftList= new ItemData();
				gettedGiftList.Deserialize(stream);
				_data.GiftList[j] = gettedGiftList;
            }
            this.data[i] = _data;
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
            var data = new VipActivityTable();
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

        int i = 0; // 当前索引
        try
        {
            foreach (var kv in dicObj)
            {
                int activityType = (int)kv.Key;
                var groupDic = kv.Value as System.Collections.Generic.Dictionary<object, object>;

                foreach (var kv1 in groupDic)
                {
                    int activityGroupId = (int)kv1.Key;
					System.Collections.Generic.Dictionary<object, object> value = (System.Collections.Generic.Dictionary<object, object>)kv1.Value;
					VipActivityTable data = new VipActivityTable();
					data.id = i;
                    data.ActivityGroupId = activityGroupId;
                    data.ActivityType = activityType;
					data.data = new stVipActivityParam[value.Count];
					int b = 0;
					foreach(var kv2_in in value)
					{
						var value_2nd = (System.Collections.Generic.Dictionary<object, object>)kv2_in.Value;
						stVipActivityParam trace = new stVipActivityParam();
						trace.ActivityId = (int)kv2_in.Key;
						trace.ActivityNum = (int)value_2nd["ActivityNum"];
						trace.ActivityType = activityType;
						trace.ActivityGroupId = activityGroupId;
                        data.ActivityType = trace.ActivityType;
                        data.ActivityGroupId = trace.ActivityGroupId;
						var values_ExtraArgs = (List<object>)value_2nd["ExtraArgs"];
                        if (values_ExtraArgs != null && values_ExtraArgs.Count > 0)
                        {
                            trace.ExtraArgs = new int[values_ExtraArgs.Count];
                            for(var v = 0; v < values_ExtraArgs.Count; v++)
                            {
                                trace.ExtraArgs[v] = (int)values_ExtraArgs[v];
                            }
                        }
                        else
                        {
                            trace.ExtraArgs = new int[0];
                        }
						var values_GiftList = (List<object>)value_2nd["GiftList"];
						trace.GiftList = new ItemData[values_GiftList.Count];
						for (int j = 0; j < values_GiftList.Count; j++)
						{
							ItemData values_GiftList_Item = new ItemData();
							values_GiftList_Item.Parse(values_GiftList[j]);
							trace.GiftList[j] = values_GiftList_Item;
						}

						data.data[b++] = trace;
					}

                    dic.Add(i++, data);
                }
            }
        }
        catch
        {
            Log.e("VipActivityTable Converter Failed.");
        }
		return dic;
	}
#endregion
}
