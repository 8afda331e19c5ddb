/*
 * Holds one smelting entry per id: an integer value and the ItemData list it yields. Parser reads
 * a count-prefixed run of binary records through Deserialize, which reads the id, MeltingCE and
 * the item array in the order Serialize writes them. Converter builds the same records from a
 * nested object dictionary and parses each list element with ItemData.Parse.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// 装备熔炼配置表,Item表熔炼道具添加
/// 
/// </summary>

public class EquipMeltingTable : TableBase 
{
  /// <summary>
  /// 熔炼增加战力（会判断单次，满了则减少下次，熔炼时判定，这里仅生效一部分）100是进入界面时获取
  /// </summary>
  public System.Int32 MeltingCE { get; private set; }
  /// <summary>
  /// 熔炼获得道具
  /// </summary>
  public ItemData[] MeltingGetItem { get; private set; }

  public override void Dispose()
  {
		if (MeltingGetItem != null)
		{
		  for (int i = 0; i < MeltingGetItem.Length; i++)
		  {
        MeltingGetItem[i].Dispose();
		  }
		  MeltingGetItem = null;
		}
  }

  public override void Serialize(ref Stream stream)
  {
    this.stream = stream;

    this.WriteInteger(id);
	this.WriteInteger(MeltingCE);
	// The item array layout is left to ItemData and is matched by DeserializeArray when reading.
	ItemData.SerializeArray(ref stream, MeltingGetItem);
  }

  public override void Deserialize(Stream stream)
  {
    id = TableBase.ReadInteger(stream);
	MeltingCE = TableBase.ReadInteger(stream);
	MeltingGetItem = ItemData.DeserializeArray(stream);
  }

	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		var count = TableBase.ReadVariant(stream);
		var result = new Dictionary<int, TableBase>(count);
		for (var i = 0; i < count; i++)
		{
			var item = new EquipMeltingTable();
			item.Deserialize(stream);
			
			// A repeated id makes Add throw and ends the parse.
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
				var item = new EquipMeltingTable();
				item.id = idKey;
				item.MeltingCE = (int)record["MeltingCE"];
				{
					// "MeltingGetItem" must be a list; each element becomes one ItemData in list
					// order, so the array length equals the list count.
					var dataList = (List<object>)record["MeltingGetItem"];
					item.MeltingGetItem = new ItemData[dataList.Count];
					for (var i = 0; i < dataList.Count; i++)
					{
						var item_MeltingGetItem = new ItemData();
						item_MeltingGetItem.Parse(dataList[i]);
						item.MeltingGetItem[i] = item_MeltingGetItem;
					}
				}
				result.Add(idKey, item);
			}
			catch (Exception exc)
			{
				// The failing record is logged with its id and skipped; the other records still
				// convert.
				Log.e("解析 EquipMeltingTable 表格失败：{0}, {1}", idKey, exc.StackTrace);
			}
		}
		
		return result;
	}
}
