#if UNITY_EDITOR
using UnityEngine;
#endif
using System;
using System.Collections.Generic;
using System.IO;

public partial class VipActivityMightRankTable : TableBase
{
	public VipActivityMightRankTable(){}

    public String ActivityDescribe{ get; private set; }
    public String ActivityName{ get; private set; }
    public Int32 ActivityType{ get; private set; }
    public Int32 Enable{ get; private set; }
    public String EndTime{ get; private set; }
    public Int32 Groupid{ get; private set; }
    public String StartTime{ get; private set; }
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
		this.WriteString(ActivityDescribe);
		this.WriteString(ActivityName);
		this.WriteInteger(ActivityType);
		this.WriteInteger(Enable);
		this.WriteString(EndTime);
		this.WriteInteger(Groupid);
		this.WriteString(StartTime);
    }

    /// <summary>
    ///  反序列化
    /// </summary>
    /// <param name="stream">流</param>
    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        ActivityDescribe = ReadString(stream);
        ActivityName = ReadString(stream);
        ActivityType = ReadInteger(stream);
        Enable = ReadInteger(stream);
        EndTime = ReadString(stream);
        Groupid = ReadInteger(stream);
        StartTime = ReadString(stream);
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
            var data = new VipActivityMightRankTable();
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
                VipActivityMightRankTable data = new VipActivityMightRankTable();
                data.id = key;
				data.ActivityDescribe = value["ActivityDescribe"].ToString();
				data.ActivityName = value["ActivityName"].ToString();
				data.ActivityType = (Int32)value["ActivityType"];
				data.Enable = (Int32)value["Enable"];
				data.EndTime = (System.String)value["EndTime"];
				data.Groupid = (Int32)value["Groupid"];
				data.StartTime = (System.String)value["StartTime"];

                dic.Add(key, data);
            }
            catch (System.Exception e)
            {
                Log.e("解析 " + typeof(VipActivityMightRankTable).ToString() + " 表格失败：{0}, {1}", key, e.StackTrace); ;
            }
		}
		return dic;
	}
#endregion
}
