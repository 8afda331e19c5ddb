#if UNITY_EDITOR
using UnityEngine;
#endif
using System;
using System.Collections.Generic;
using System.IO;

public partial class VipActivityRouletteTable : TableBase
{
	public VipActivityRouletteTable(){}

    public String ActivityName{ get; private set; }
    public String StartTime{ get; private set; }
    public String EndTime{ get; private set; }
    public Int32 ActivityType{ get; private set; }
    public Int32 ActivityNum{ get; private set; }
    public Int32 Groupid{ get; private set; }
    public Int32 Enable{ get; private set; }
    public String ActivityDescribe{ get; private set; }
#region Generic Methods
    /// <summary>
    /// 释放资源。
    /// </summary>
	public override void Dispose()
	{
	}

    /// <summary>
    /// 序列化
    /// </summary>
    /// <param name="stream">流</param>
	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;
		this.WriteInteger(id);
		this.WriteString(ActivityName);
		this.WriteString(StartTime);
		this.WriteString(EndTime);
		this.WriteInteger(ActivityType);
		this.WriteInteger(ActivityNum);
		this.WriteInteger(Groupid);
		this.WriteInteger(Enable);
		this.WriteString(ActivityDescribe);
    }

    /// <summary>
    ///  反序列化
    /// </summary>
    /// <param name="stream">流</param>
    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        ActivityName = ReadString(stream);
        StartTime = ReadString(stream);
        EndTime = ReadString(stream);
        ActivityType = ReadInteger(stream);
        ActivityNum = ReadInteger(stream);
        Groupid = ReadInteger(stream);
        Enable = ReadInteger(stream);
        ActivityDescribe = ReadString(stream);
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
            var data = new VipActivityRouletteTable();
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
                VipActivityRouletteTable data = new VipActivityRouletteTable();
                data.id = key;
				data.ActivityName = (System.String)value["ActivityName"];
				data.StartTime = (System.String)value["StartTime"];
				data.EndTime = (System.String)value["EndTime"];
				data.ActivityType = (Int32)value["ActivityType"];
				data.ActivityNum = (Int32)value["ActivityNum"];
				data.Groupid = (Int32)value["Groupid"];
				data.Enable = (Int32)value["Enable"];
				data.ActivityDescribe = (System.String)value["ActivityDescribe"];

                dic.Add(key, data);
            }
            catch (System.Exception e)
            {
                Log.e("解析 " + typeof(VipActivityRouletteTable).ToString() + " 表格失败：{0}, {1}", key, e.StackTrace); ;
            }
		}
		return dic;
	}
#endregion
}
