/*
 * Holds one flat row of settings keyed by id: start and end time strings plus integer enable,
 * recharge count and item group values. Parser reads rows with Deserialize, and Converter builds
 * them from a parsed JSON dictionary. Serialize writes the same field order that Deserialize
 * reads, and Dispose has nothing to release.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

public class SeckillTimeTable : TableBase
{
	public SeckillTimeTable()
	{
	}

	public string startTime { get; set; }
	public string endTime { get; set; }
	public int enable { get; set; }
	public int rechargeCount { get; set; }
	public int itemGroup { get; set; }

	[NoToLua]
	public override void Dispose()
	{

	}

	[NoToLua]
	public override void Serialize(ref Stream stream)
	{
		// The field order id, startTime, endTime, enable, rechargeCount, itemGroup must match
		// Deserialize exactly.
		this.stream = stream;
		this.WriteInteger(this.id);
		this.WriteString(this.startTime);
		this.WriteString(this.endTime);
		this.WriteInteger(this.enable);
		this.WriteInteger(this.rechargeCount);
		this.WriteInteger(this.itemGroup);

	}

	[NoToLua]
	public override void Deserialize(Stream stream)
	{
		this.id = TableBase.ReadInteger(stream);
		this.startTime = TableBase.ReadString(stream);
		this.endTime = TableBase.ReadString(stream);
		this.enable = TableBase.ReadInteger(stream);
		this.rechargeCount = TableBase.ReadInteger(stream);
		this.itemGroup = TableBase.ReadInteger(stream);
	}

	[NoToLua]
	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		// The stream starts with a variant-encoded row count.
		int nCount = TableBase.ReadVariant(stream);
		Dictionary<int, TableBase> xmlList = new Dictionary<int, TableBase>(nCount);
		for (int idx = 0; idx < nCount; ++idx)
		{
			SeckillTimeTable table = new SeckillTimeTable();
			table.Deserialize(stream);
			// Dictionary.Add throws on a repeated id, which ends the load.
			xmlList.Add(table.id, table);
		}
		return xmlList;
	}

	[NoToLua]
	public static Dictionary<int, TableBase> Converter(object jsonData)
	{
		if (null == jsonData)
		{
			return null;
		}
		Dictionary<object, object> jsonList = (Dictionary<object, object>)jsonData;
		Dictionary<int, TableBase> xmlList = new Dictionary<int, TableBase>(jsonList.Count);
		foreach (KeyValuePair<object, object> kv in jsonList)
		{
			int kkey = (int)kv.Key;
			// Key and value casts sit outside the try, so a bad key or value escapes to the
			// caller.
			Dictionary<object, object> kvalue = (Dictionary<object, object>)kv.Value;
			try
			{

				SeckillTimeTable table = new SeckillTimeTable();
				table.id = kkey;
				// A missing key or wrong value type in any field throws inside the try, so the row
				// is logged and left out of the result.
				table.startTime = (string)kvalue["start_time"];
				table.endTime = (string)kvalue["end_time"];
				// The snake_case JSON keys are mapped one by one to the properties.
				table.enable = (int)kvalue["enable"];
				table.rechargeCount = (int)kvalue["recharge_count"];
				table.itemGroup = (int)kvalue["item_group"];
				Log.d("SeckillTime:startTime{0},endTime{1},enable{2},rechargeCount{3},itemGroup{4}", table.startTime, table.endTime, table.enable, table.rechargeCount, table.itemGroup);
				xmlList.Add(kkey, table);
			}
			catch (Exception ex)
			{

				Log.e("解析 SeckillTimeTable 表格失败：{0}, {1}", kkey, ex.StackTrace);
			}
		}

		return xmlList;
	}
}
