/*
 * Holds one draw configuration per id: a discount, two pool ids, scores for a single and a tenfold
 * draw, two cost item lists, a fixed award list and two time strings. Serialize and Deserialize
 * move these fields through a binary stream in one fixed order. Parser reads a count-prefixed run
 * of records into a dictionary by id. Converter fills the same fields from a nested object
 * dictionary and requires every field except the two time strings, which fall back to fixed
 * defaults. Dispose disposes the items in the three lists.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class EquipLotteryTable : TableBase 
{
  /// <summary>
  /// 折扣
  /// </summary>
  public System.Int32 Discount { get; private set; }
  /// <summary>
  /// 普通奖池ID
  /// </summary>
  public System.Int32 NormalGroupId { get; private set; }
  /// <summary>
  /// 特殊奖池ID
  /// </summary>
  public System.Int32 SpecialGroupId { get; private set; }
  /// <summary>
  /// 单次积分
  /// </summary>
  public System.Int32 Score1 { get; private set; }
  /// <summary>
  /// 十次积分
  /// </summary>
  public System.Int32 Score2 { get; private set; }
  /// <summary>
  /// 单次扣除物品
  /// </summary>
  public ItemData[] ConsueItemList1 { get; private set; }
  /// <summary>
  /// 十次扣除物品
  /// </summary>
  public ItemData[] ConsueItemList2 { get; private set; }
  /// <summary>
  /// 每万抽奖，获得物品
  /// </summary>
  public ItemData[] FixAward { get; private set; }
  /// <summary>
  /// 活动开始时间
  /// </summary>
  public String StartTime { get; private set; }
  /// <summary>
  /// 活动结束时间
  /// </summary>
  public String EndTime { get; private set; }

  /// <summary>
  /// Each of the three item arrays is disposed element by element and then set to null; the
  /// integers and time strings are left as they are.
  /// </summary>
  public override void Dispose()
  {
		if (ConsueItemList1 != null)
		{
		  for (int i = 0; i < ConsueItemList1.Length; i++)
		  {
        ConsueItemList1[i].Dispose();
		  }
		  ConsueItemList1 = null;
		}
		if (ConsueItemList2 != null)
		{
		  for (int i = 0; i < ConsueItemList2.Length; i++)
		  {
        ConsueItemList2[i].Dispose();
		  }
		  ConsueItemList2 = null;
		}
		if (FixAward != null)
		{
		  for (int i = 0; i < FixAward.Length; i++)
		  {
        FixAward[i].Dispose();
		  }
		  FixAward = null;
		}
  }

  public override void Serialize(ref Stream stream)
  {
    this.stream = stream;

    // This order is the binary layout: id, the five integers, the three item arrays, then the
    // start and end strings.
    this.WriteInteger(id);
	this.WriteInteger(Discount);
	this.WriteInteger(NormalGroupId);
	this.WriteInteger(SpecialGroupId);
	this.WriteInteger(Score1);
	this.WriteInteger(Score2);
	ItemData.SerializeArray(ref stream, ConsueItemList1);
	ItemData.SerializeArray(ref stream, ConsueItemList2);
	ItemData.SerializeArray(ref stream, FixAward);
	this.WriteString(StartTime);
	this.WriteString(EndTime);
  }

  public override void Deserialize(Stream stream)
  {
    // Must read in the same order Serialize wrote; a mismatch shifts every later field.
    id = TableBase.ReadInteger(stream);
	Discount = TableBase.ReadInteger(stream);
	NormalGroupId = TableBase.ReadInteger(stream);
	SpecialGroupId = TableBase.ReadInteger(stream);
	Score1 = TableBase.ReadInteger(stream);
	Score2 = TableBase.ReadInteger(stream);
	ConsueItemList1 = ItemData.DeserializeArray(stream);
	ConsueItemList2 = ItemData.DeserializeArray(stream);
	FixAward = ItemData.DeserializeArray(stream);
	StartTime = TableBase.ReadString(stream);
	EndTime = TableBase.ReadString(stream);
  }

	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		var count = TableBase.ReadVariant(stream);
		var obj = new Dictionary<int, TableBase>(count);
		for (var i = 0; i < count; i++)
		{
			var item = new EquipLotteryTable();
			item.Deserialize(stream);
			
			// A repeated id makes Add throw and ends the parse.
			obj.Add(item.id, item);
		}
		
		return obj;
	}
	
	public static Dictionary<int, TableBase> Converter(object jsonData)
	{
		if (jsonData == null) return null;
		
		// 尽可能的预分配和重用空间，避免频繁内存分配
		var table = (Dictionary<object, object>)jsonData;
		var obj = new Dictionary<int, TableBase>(table.Count);
		
		foreach (var kv in table)
		{
			// These casts sit before the try, so a wrong key or value type escapes Converter
			// instead of being logged.
			var idKey = (int)kv.Key;
			var record = (Dictionary<object, object>)kv.Value;

			try
			{
				var item = new EquipLotteryTable();
				item.id = idKey;
				// These keys are required: a missing key throws KeyNotFoundException and a non-int
				// value InvalidCastException, and both are caught below.
				item.Discount = (int)record["Discount"];
				item.NormalGroupId = (int)record["NormalGroupId"];
				item.SpecialGroupId = (int)record["SpecialGroupId"];
				item.Score1 = (int)record["Score1"];
				item.Score2 = (int)record["Score2"];
				 item.ConsueItemList1 = ItemData.ParseArray(record["ConsueItemList1"]);
				 item.ConsueItemList2 = ItemData.ParseArray(record["ConsueItemList2"]);
				 item.FixAward = ItemData.ParseArray(record["FixAward"]);
				 // Only the two time fields are optional; an absent key gets a fixed default
				 // string instead of throwing.
				 if (record.ContainsKey("StartTime")) {
					item.StartTime = (String)record["StartTime"];
				}
				else {
					item.StartTime = "20000101000000";
				 }
				if (record.ContainsKey("EndTime")) {
					item.EndTime = (String)record["EndTime"];
				}
				else {
					item.EndTime = "23000101000000";
				 }
				obj.Add(idKey, item);
			}
			catch (Exception exc)
			{
				// The failing record is logged with its id and left out; the other records still
				// convert.
				Log.e("解析 EquipLotteryTable 表格失败：{0}, {1}", idKey, exc.StackTrace);
			}
		}
		
		return obj;
	}
}
