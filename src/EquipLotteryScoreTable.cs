/*
 * Maps each id to a set of score entries, each key mapping to an array of ItemData rewards.
 * Deserialize reads the id, a count and then key plus entry pairs, each entry delegating its items
 * to ItemData.DeserializeArray; Serialize writes them in the same order. Parser reads a
 * count-prefixed run of such records into a dictionary by id. Converter builds them from a nested
 * object dictionary in which every entry of a record is one score entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

public class EquipLotteryScoreTable : TableBase 
{

  /// <summary>
  /// 抽奖积分配置
  /// </summary>
  public Dictionary<int, EquipLotteryScoreTable.stEquipLotteryScoreParam> data { get; private set; }

  public override void Dispose()
  {
  	  if (null != data)
	  {
	  	foreach (var kv in data)
	  	{
	  		kv.Value.Dispose();
	  	}
	  	
	  	data.Clear();
	  	data = null;
	  }
  }

  public override void Serialize(ref Stream stream)
  {
    this.stream = stream;

    this.WriteInteger(id);
	// The count precedes the pairs so Deserialize knows how many to read back.
	int numpercountOfdata = null != data ? data.Count : 0;
	TableBase.WriteVariant(ref this.stream, numpercountOfdata);
    foreach (var kv in data)
    {
      this.WriteInteger(kv.Key);
      kv.Value.Serialize(ref stream);
    }
  }

  public override void Deserialize(Stream stream)
  {
    id = TableBase.ReadInteger(stream);
    {
      var length = TableBase.ReadVariant(stream);

      // Clears and reuses an existing dictionary, otherwise creates one with the read count as
      // capacity.
      if (data == null)
      {
        data = new Dictionary<int, EquipLotteryScoreTable.stEquipLotteryScoreParam>(length);
      }
      else
      {
        data.Clear();
      }

      for (var i = 0; i < length; i++)
      {
        var key = TableBase.ReadInteger(stream);
        var value = new EquipLotteryScoreTable.stEquipLotteryScoreParam();
        value.Deserialize(stream);
        // A repeated key makes Add throw and ends the parse.
        data.Add(key, value);
      }
    }
  }

	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		var count = TableBase.ReadVariant(stream);
		var result = new Dictionary<int, TableBase>(count);
		for (var i = 0; i < count; i++)
		{
			var item = new EquipLotteryScoreTable();
			item.Deserialize(stream);
			
			result.Add(item.id, item);
		}
		
		return result;
	}
	
	public static Dictionary<int, TableBase> Converter(object jsonData)
	{
		if (jsonData == null) return null;
		
		// 尽可能的预分配和重用空间，避免频繁内存分配
		var table = (Dictionary<object, object>)jsonData;
		var result = new Dictionary<int, TableBase>(table.Count);
		
		foreach (var kv in table)
		{
			// These casts sit before the try, so a wrong key or value type escapes Converter
			// instead of being logged.
			var idKey = (int)kv.Key;
			var record = (Dictionary<object, object>)kv.Value;

			try
			{
				var item = new EquipLotteryScoreTable();
				item.id = idKey;
				{
					// The whole record is the entry dictionary, and each int key maps to a
					// dictionary holding "RewardItemList".
					var dictionary = record;
					if (item.data == null)
					{
						item.data = new Dictionary<int, EquipLotteryScoreTable.stEquipLotteryScoreParam>(dictionary.Count);
					}
					else
					{
						item.data.Clear();
					}
					
					foreach(var item_kv in dictionary)
					{
						int key = (int)item_kv.Key;
						var record_item = (Dictionary<object, object>)item_kv.Value;
						var value = new EquipLotteryScoreTable.stEquipLotteryScoreParam();
						// A missing "RewardItemList" throws KeyNotFoundException; the catch below
						// logs the id and skips the record.
						value.RewardItemList = ItemData.ParseArray(record_item["RewardItemList"]);
						item.data.Add(key, value);
					}
				}
				result.Add(idKey, item);
			}
			catch (Exception exc)
			{
				Log.e("解析 EquipLotteryScoreTable 表格失败：{0}, {1}", idKey, exc.StackTrace);
			}
		}
		
		return result;
	}

  [StructLayout(LayoutKind.Sequential, Size = 1)]
  public struct stEquipLotteryScoreParam
  {
    public ItemData[] RewardItemList { get; set; }
    /// <summary>
    /// Disposes each reward item before dropping the array; a null array is left alone.
    /// </summary>
    public void Dispose()
    {
	  	if (null != RewardItemList)
	  	{
	  	  for (int i = 0; i < RewardItemList.Length; i++)
	  	  {
	  	    RewardItemList[i].Dispose();
	  	  }
	  	  RewardItemList = null;
	  	}
	}

    public void Serialize(ref Stream stream)
    {
		  // ItemData writes the array layout, and DeserializeArray in Deserialize reads it back.
		  ItemData.SerializeArray(ref stream, RewardItemList);
    }
    public void Deserialize(Stream stream)
    {
		  RewardItemList = ItemData.DeserializeArray(stream);
    }
  }
}
