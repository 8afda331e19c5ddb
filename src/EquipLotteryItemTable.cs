/*
 * Maps each id to a set of reward pools, each pool key mapping to an array of ItemData entries.
 * Deserialize reads an id, a count and then key plus pool pairs, each pool delegating its items to
 * ItemData.DeserializeArray; Serialize writes them in the same order. Parser reads a
 * count-prefixed run of such records into a dictionary by id. Converter builds the same records
 * from a nested object dictionary, treating the whole record as the pool dictionary. Dispose
 * disposes every pool's items and drops the dictionary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

public class EquipLotteryItemTable : TableBase 
{

  /// <summary>
  /// 奖池数据
  /// </summary>
  public Dictionary<int, EquipLotteryItemTable.stEquipLotteryItemParam> data { get; private set; }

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
	// The count goes before the key and pool pairs so Deserialize knows how many pairs to read.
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
      // An existing dictionary is cleared and reused; otherwise one is created with the read count
      // as capacity.
      var length = TableBase.ReadVariant(stream);

      if (data == null)
      {
        data = new Dictionary<int, EquipLotteryItemTable.stEquipLotteryItemParam>(length);
      }
      else
      {
        data.Clear();
      }

      for (var i = 0; i < length; i++)
      {
        var key = TableBase.ReadInteger(stream);
        var value = new EquipLotteryItemTable.stEquipLotteryItemParam();
        value.Deserialize(stream);
        // A repeated pool key makes Add throw and ends the parse.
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
			var item = new EquipLotteryItemTable();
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
			// These casts sit before the try, so a key that is not a boxed int escapes Converter
			// instead of being logged.
			var idKey = (int)kv.Key;
			var record = (Dictionary<object, object>)kv.Value;

			try
			{
				var item = new EquipLotteryItemTable();
				item.id = idKey;
				{
					// The record has no named fields: every entry in it is one pool keyed by an
					// int.
					var dictionary = record;
					if (item.data == null)
					{
						item.data = new Dictionary<int, EquipLotteryItemTable.stEquipLotteryItemParam>(dictionary.Count);
					}
					else
					{
						item.data.Clear();
					}
					
					foreach(var item_kv in dictionary)
					{
						int key = (int)item_kv.Key;
						var record_item = (Dictionary<object, object>)item_kv.Value;
						var value = new EquipLotteryItemTable.stEquipLotteryItemParam();
						// The array is sized by the entry count and filled in enumeration order;
						// the entry keys are discarded and only each value's "Item" field is used.
						value.Item = new ItemData[record_item.Count];
						int index = 0;
						foreach(var ka in record_item)
						{
							var pair = (Dictionary<object, object>)ka.Value;
							var data = pair["Item"];
							ItemData node = new ItemData();
							// ItemData.Parse turns the raw value into one item.
							node.Parse(data);
							
							value.Item[index] = node;
							index++;
						}
						
						item.data.Add(key, value);
					}
				}
				result.Add(idKey, item);
			}
			catch (Exception exc)
			{
				// The failing record is logged with its id and skipped; the other records are
				// still returned.
				Log.e("解析 EquipLotteryItemTable 表格失败：{0}, {1}", idKey, exc.StackTrace);
			}
		}
		
		return result;
	}

  [StructLayout(LayoutKind.Sequential, Size = 1)]
  public struct stEquipLotteryItemParam
  {
    public ItemData[] Item { get; set; }
    public void Dispose()
    {
	  	if (null != Item)
	  	{
	  	  for (int i = 0; i < Item.Length; i++)
	  	  {
	  	    Item[i].Dispose();
	  	  }
	  	  Item = null;
	  	}
	}

    public void Serialize(ref Stream stream)
    {
		  // The item array layout is left to ItemData, and DeserializeArray reads it back in
		  // Deserialize.
		  ItemData.SerializeArray(ref stream, Item);
    }
    public void Deserialize(Stream stream)
    {
		  Item = ItemData.DeserializeArray(stream);
    }
  }
}
