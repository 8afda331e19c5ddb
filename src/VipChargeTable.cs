#if UNITY_EDITOR
using UnityEngine;
#endif
using System;
using System.Collections.Generic;
using System.IO;

public partial class VipChargeTable : TableBase
{
	public VipChargeTable(){}

    public String ProductId{ get; private set; }
    public Int32 BaseCredits{ get; private set; }
    public Int32 Cnt{ get; private set; }
    public Int32 Discount{ get; private set; }
    public Int32 ExtraCredits{ get; private set; }
    public Int32 InsteadItem{ get; private set; }
    public Int32 IsMonth{ get; private set; }
    public String ItemDes{ get; private set; }
    public String ItemName{ get; private set; }
    public Int32 MonthCredits{ get; private set; }
    public Int32 Price{ get; private set; }
    public Int32 PlatformType{ get; private set; }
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
		this.WriteString(ProductId);
		this.WriteInteger(BaseCredits);
		this.WriteInteger(Cnt);
		this.WriteInteger(Discount);
		this.WriteInteger(ExtraCredits);
		this.WriteInteger(InsteadItem);
		this.WriteInteger(IsMonth);
		this.WriteString(ItemDes);
		this.WriteString(ItemName);
		this.WriteInteger(MonthCredits);
		this.WriteInteger(Price);
		this.WriteInteger(PlatformType);
    }

    /// <summary>
    ///  反序列化
    /// </summary>
    /// <param name="stream">流</param>
    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        ProductId = ReadString(stream);
        BaseCredits = ReadInteger(stream);
        Cnt = ReadInteger(stream);
        Discount = ReadInteger(stream);
        ExtraCredits = ReadInteger(stream);
        InsteadItem = ReadInteger(stream);
        IsMonth = ReadInteger(stream);
        ItemDes = ReadString(stream);
        ItemName = ReadString(stream);
        MonthCredits = ReadInteger(stream);
        Price = ReadInteger(stream);
        PlatformType = ReadInteger(stream);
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
            var data = new VipChargeTable();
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
                VipChargeTable data = new VipChargeTable();
                data.id = key;
				data.ProductId = value.ContainsKey("ProductId") ? (System.String)value["ProductId"] : string.Empty;
				data.BaseCredits = (Int32)value["BaseCredits"];
				data.Cnt = (Int32)value["Cnt"];
				data.Discount = (Int32)value["Discount"];
				data.ExtraCredits = (Int32)value["ExtraCredits"];
				data.InsteadItem = (Int32)value["InsteadItem"];
				data.IsMonth = (Int32)value["IsMonth"];
				data.ItemDes = (System.String)value["ItemDes"];
				data.ItemName = (System.String)value["ItemName"];
				data.MonthCredits = (Int32)value["MonthCredits"];
				data.Price = (Int32)value["Price"];
				data.PlatformType = value.ContainsKey("PlatformType") ? (Int32)value["PlatformType"] : EnumInfo.PlatformType.ForNone;

                dic.Add(key, data);
            }
            catch (System.Exception e)
            {
                Log.e("解析 " + typeof(VipChargeTable).ToString() + " 表格失败：{0}, {1}", key, e.StackTrace); ;
            }
		}
		return dic;
	}
#endregion
}
