/*
 * Holds one configuration record made of an integer id, a top-level integer and a list of integer
 * lists, and moves it between three forms. Parser reads a count-prefixed run of binary records
 * through Deserialize into a dictionary keyed by id. Serialize writes the same layout back, so the
 * two must keep their field order in step. Converter builds the same records from an already
 * parsed nested object dictionary and leaves out any record whose fields fail to cast. Dispose
 * empties the nested lists and drops the outer one.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class EquipLevelupMasterTable : TableBase 
{
	
	/// <summary>
	/// 装备主玩法最高等级的光环等级
	/// </summary>
	public System.Int32 EquipAllLevel { get; private set; }
	/// <summary>
	/// 此主玩法配置的光环列表
	/// </summary>
	public List<List<System.Int32>> EquipMasterResult { get; private set; }

	public EquipLevelupMasterTable ()
	{
	}
	
	/// <summary>
	/// Clears every inner list before the outer one, then sets the property to null; a second call
	/// finds null and does nothing.
	/// </summary>
	public override void Dispose ()
	{
							if ( EquipMasterResult != null )
					{
						for (int i1 = 0; i1 < EquipMasterResult.Count; i1++)
						{
				List<System.Int32> item = EquipMasterResult[i1];
				if (item != null)
				{
					item.Clear();
				}
			}
			
			EquipMasterResult.Clear();
			EquipMasterResult = null;
					}
			
	}

	public override void Serialize (ref Stream stream)
	{
		this.stream = stream;
		
		this.WriteInteger(id);
		this.WriteInteger(EquipAllLevel);
		// A null list is written as count zero, so a later Deserialize yields an empty list rather
		// than null.
		int nCountOfEquipMasterResult = null != EquipMasterResult ? EquipMasterResult.Count : 0;
		// Layout is id, EquipAllLevel, outer count, then for each inner list its count followed by
		// its integers; [[3,5],[7]] becomes 2, 2, 3, 5, 1, 7.
		TableBase.WriteVariant(ref this.stream, nCountOfEquipMasterResult);
		for (int i1 = 0; i1 < nCountOfEquipMasterResult; i1++)
		{
			List<System.Int32> item = EquipMasterResult[i1];
			int nCountOfEquipMasterResult_item = item.Count;
			TableBase.WriteVariant(ref this.stream, nCountOfEquipMasterResult_item);
			for (int i2 = 0; i2 < nCountOfEquipMasterResult_item; i2++)
			{
				this.WriteInteger(item[i2]);
			}
		}
	}
	
	/// <summary>
	/// Reads fields in exactly the order Serialize wrote them; reordering either side shifts every
	/// later read.
	/// </summary>
	public override void Deserialize (Stream stream)
	{
		id = TableBase.ReadInteger(stream);
		EquipAllLevel = TableBase.ReadInteger(stream);
		{
			var length = TableBase.ReadVariant(stream);

			// Reuses an existing outer list by clearing it, otherwise allocates one sized to the
			// read count.
			if (EquipMasterResult == null)
			{
				EquipMasterResult = new List<List<System.Int32>>(length);
			}
			else
			{
				EquipMasterResult.Clear();
			}
			
			for (var i = 0; i < length; i++)
			{
				var subLength = TableBase.ReadVariant(stream);
				var list = new List<System.Int32>(subLength);
				for (var j = 0; j < subLength; j++)
				{
					var item = TableBase.ReadInteger(stream);
					list.Add(item);
				}
				
				EquipMasterResult.Add(list);
			}
		}
	}

	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		// The stream starts with the record count, followed by that many records back to back.
		var count = TableBase.ReadVariant(stream);
		var obj = new Dictionary<int, TableBase>(count);
		for (var i = 0; i < count; i++)
		{
			var item = new EquipLevelupMasterTable();
			item.Deserialize(stream);
			
			// Dictionary.Add throws on a repeated id, which ends the whole parse.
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
			// The key must be a boxed int and the value a dictionary; these casts sit before the
			// try, so a wrong type escapes Converter instead of being logged.
			var idKey = (int)kv.Key;
			var record = (Dictionary<object, object>)kv.Value;

			try
			{
				var item = new EquipLevelupMasterTable();
				item.id = idKey;
				// A missing key throws KeyNotFoundException and a wrong type InvalidCastException;
				// both are caught below, logged with the id, and the record is left out.
				item.EquipAllLevel = (int)record["EquipAllLevel"];
				{
					var dataList = (List<object>)record["EquipMasterResult"];
					if (item.EquipMasterResult == null)
					{
						item.EquipMasterResult = new List<List<System.Int32>>(dataList.Count);
					}
					else
					{
						item.EquipMasterResult.Clear();
					}
					for (var i = 0; i < dataList.Count; i++)
					{
						// Each element must itself be a list of boxed ints.
						var listItem = (List<object>)dataList[i];
						var list = new List<System.Int32>(listItem.Count);
						for (var j = 0; j < listItem.Count; j++)
						{
							int temp = (int)listItem[j];
							list.Add(temp);
						}
						item.EquipMasterResult.Add(list);
					}
				}
				obj.Add(idKey, item);
			}
			catch (Exception exc)
			{
				Log.e("解析 EquipLevelupMasterTable 表格失败：{0}, {1}", idKey, exc.StackTrace);
			}
		}
		
		return obj;
	}
}
