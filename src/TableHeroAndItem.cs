/*
 * Defines configuration table rows for hero relations, hero stones, illustration buffs, gem inlay
 * costs, item drop paths, items and loading texts, each derived from TableBase. Each class has a
 * matching Serialize/Deserialize pair, a static Parser and a static Converter. Converter builds
 * rows from nested Dictionary<object, object> and List<object> data keyed by row id, logging and
 * skipping any row whose conversion throws inside its try block. Parser rebuilds rows from a
 * binary stream that begins with a row count. Because the stream carries no field names, Serialize
 * and Deserialize in each class must handle fields in the same order. Translate, where present,
 * replaces display strings through MLManager.GetString.
 */
using System;
using System.Collections.Generic;
using System.IO;

/*hero_relation_params英雄羁绊参数*/

public class HeroRelationTable : TableBase
{
	/// <summary>
	/// One relation entry, stored by value in the data dictionary. Because it is a struct, reading
	/// it out of the dictionary yields a copy, so changes made through that copy never reach the
	/// stored entry.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 1)]
	public struct stHeroRelationParam
	{
		public int RelativeAsss
		{ get; set; }

		/// <summary>
		// 优先级
		/// </summary>
		public int Priority
		{ get; set; }

		/// <summary>
		// 羁绊名
		/// </summary>
		public string RelationName
		{ get; set; }

		/// <summary>
		// 解锁
		/// </summary>
		public string UnlockDescription
		{ get; set; }

		/// <summary>
		// 属性
		/// </summary>
		public List<List<int>> Attribute
		{ get; set; }

		/// <summary>
		/// Replaces both display strings with the result of MLManager.GetString. This mutates the
		/// struct, so it must be called on a local variable; called directly on a dictionary value,
		/// the change is lost.
		/// </summary>
		public void Translate()
		{
			RelationName = MLManager.GetString(RelationName);
			UnlockDescription = MLManager.GetString(UnlockDescription);
		}

		/// <summary>
		/// Empties each inner list and then the outer list before dropping the reference. The lists
		/// are reference types shared with every copy of this struct, so clearing them affects all
		/// copies, while setting Attribute to null changes only this copy.
		/// </summary>
		public void Dispose()
		{
			if(Attribute != null)
			{
				for (int i = 0; i < Attribute.Count; i++)
				{   
					Attribute[i].Clear();
				}
				Attribute.Clear();
				Attribute = null;
			}
		}

		/// <summary>
		/// Binary layout of one entry: RelativeAsss, Priority, RelationName, UnlockDescription,
		/// then the Attribute row count and, for each row, its length followed by its integers. A
		/// null Attribute is written as zero rows. For example, [[1,2],[3]] writes 2, then 2, 1, 2,
		/// then 1, 3.
		/// </summary>
		public void Serialize(ref Stream stream)
		{
			WriteInteger(ref stream, RelativeAsss);
			WriteInteger(ref stream, Priority);
			WriteString(ref stream, RelationName);
			WriteString(ref stream, UnlockDescription);

			int AttributeCount = Attribute == null ? 0 : Attribute.Count;
			WriteVariant(ref stream, AttributeCount);
			for (int i = 0; i < AttributeCount; i++)
			{
				List<int> list = Attribute[i];
				int listCount = list.Count;
				WriteVariant(ref stream, listCount);
				for (int j = 0; j < listCount; j++)
				{
					WriteInteger(ref stream, list[j]);
				}
			}
		}

		/// <summary>
		/// Mirrors Serialize field for field. A zero count leaves Attribute as an empty list rather
		/// than null, so a null list does not survive a round trip.
		/// </summary>
		public void Deserialize(Stream stream)
		{
			RelativeAsss = ReadInteger(stream);
			Priority = ReadInteger(stream);
			RelationName = ReadString(stream);
			UnlockDescription = ReadString(stream);

			int count = ReadVariant(stream);
			// Reuses an existing list when the struct already holds one. A default struct, as
			// created by the table's Deserialize, always takes the allocation branch.
			if (Attribute == null)
			{
				Attribute = new List<List<int>>(count);
			}
			else
			{
				Attribute.Clear();
			}
			for (int i = 0; i < count; i++)
			{
				int rowCount = ReadVariant(stream);
				List<int> list = new List<int>(rowCount);
				for (int j = 0; j < rowCount; j++)
				{
					int item = ReadInteger(stream);
					list.Add(item);
				}
				Attribute.Add(list);
			}
		}
	}
	
	public HeroRelationTable() {}

	/// <summary>
	/// Relation entries of this row, keyed by an integer from the source data. The dictionary stays
	/// null until Deserialize or Converter fills it.
	/// </summary>
	public Dictionary<int, stHeroRelationParam> data 	 { get; private set; }

	/// <summary>
	/// Calls Dispose on a copy of each entry, which still empties the shared Attribute lists, then
	/// clears and drops the dictionary itself.
	/// </summary>
	public override void Dispose()
	{
		if(data != null)
		{
			foreach(var pair in data)
			{
				pair.Value.Dispose();
			}
			data.Clear();
			data = null;
		}
	}

	/// <summary>
	/// The stream must be stored in the inherited field before the single-argument writers run.
	/// Layout: row id, entry count, then for each entry its key followed by the entry's own fields.
	/// </summary>
	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;
		WriteInteger(id);

		int dataCount = data == null ? 0 : data.Count;
		WriteVariant(ref this.stream, dataCount);

		foreach(var pair in data)
		{
			WriteInteger(pair.Key);
			pair.Value.Serialize(ref stream);
		}
	}

	/// <summary>
	/// Reads the layout written by Serialize. An existing dictionary is cleared and refilled, and a
	/// repeated key throws from Dictionary.Add.
	/// </summary>
	public override void Deserialize(Stream stream)
	{
		id = ReadInteger(stream);
		int count = ReadVariant(stream);
		if (data == null)
		{
			data = new Dictionary<int, stHeroRelationParam>(count);
		}
		else
		{
			data.Clear();
		}
		
		for (int i = 0; i < count; i++)
		{
			int key = ReadInteger(stream);
			// Starts from a default struct, so its Attribute is null and each entry gets a freshly
			// allocated list.
			stHeroRelationParam value = default(stHeroRelationParam);
			value.Deserialize(stream);
			data.Add(key, value);
		}
	}

	//LOAD_TABLE_DO_NOT_EDIT
	/// <summary> 加载数据 </summary>
	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		// Reads a row count and then that many rows back to back, keying the result by each row's
		// id. Rows carry no length prefix, so a misread row shifts every later one. A repeated id
		// throws from Dictionary.Add, and nothing here catches it.
		int count = ReadVariant(stream);
		Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(count);
		for (int i = 0; i < count; i++)
		{
			HeroRelationTable item = new HeroRelationTable();
			item.Deserialize(stream);
			dict.Add(item.id, item);
		}        
		return dict;
	}

    /// <summary>
    // 其他格式的数据转为hero_relationTable表结构
    /// </summary>
    public static Dictionary<int, TableBase> Converter(object jsonData)
	{
		// Returns null for null input. Otherwise it expects a map from row id to a map from entry
		// key to field dictionary. The casts of the row key and row value happen before the try
		// block, so a malformed key or value throws out of Converter instead of being logged.
		if (jsonData == null) return null;
		var data = (Dictionary<object, object>)jsonData;
		var dict = new Dictionary<int, TableBase>(data.Count);

		foreach (var pair in data)
		{
			var tableItemID = (int)(pair.Key);
			var tableItemValue = (Dictionary<object, object>)pair.Value;
			try
			{
				var item = new HeroRelationTable();

				item.id = tableItemID;

				// A new item has no data yet, so this branch always allocates a dictionary sized
				// to the entry count.
				if (item.data == null)
				{
					item.data = new Dictionary<int, stHeroRelationParam>(tableItemValue.Count);
				}
				else
				{
					item.data.Clear();
				}
				
				foreach(var subPair in tableItemValue)
				{
					int subKey = (int)(subPair.Key);
					var subTableItemValue = (Dictionary<object, object>)subPair.Value;

					// Each entry is filled completely as a local struct before Add, because the
					// dictionary stores a copy and later changes to subValue would not reach it.
					stHeroRelationParam subValue = default (stHeroRelationParam);

					subValue.RelativeAsss = (int)(subTableItemValue["relative_asss"]);
					subValue.Priority = (int)(subTableItemValue["priority"]);
					// ToString throws on a null value, which the catch turns into a logged,
					// skipped row. The (string) casts in the other tables accept null instead.
					subValue.RelationName = subTableItemValue["relation_name"].ToString();
					subValue.UnlockDescription = subTableItemValue["unlock_description"].ToString();

					// Must be a list of lists of boxed ints; for example, [[1,100],[2,50]] becomes
					// two inner lists. Any other element type throws InvalidCastException and
					// skips the whole row.
					var attribute = (List<object>)subTableItemValue["attribute"];
					if(subValue.Attribute == null)
					{
						subValue.Attribute = new List<List<int>>(attribute.Count);
					}
					else
					{
						subValue.Attribute.Clear();
					}
					for(int k = 0; k < attribute.Count; k++)
					{
						var listItem = (List<object>)attribute[k];
						var subList = new List<int>(listItem.Count);
						for(int subIdx = 0; subIdx < listItem.Count; subIdx++)
						{
							subList.Add((int)(listItem[subIdx]));
						}
						subValue.Attribute.Add(subList);
					}

					item.data.Add(subKey, subValue);
				}

				dict.Add(tableItemID, item);
			}
			catch(Exception e)
			{
				// Logs the row id and stack trace, then drops the row, including any entries
				// already added to item.data. Later rows are still processed.
				Log.e("解析 HeroRelationTable 表格失败：{0}, {1}", new object[] { tableItemID, e.StackTrace });
			}
		}
		return dict;
	}
	//END_LOAD_TABLE_DO_NOT_EDIT

	public override void Translate()
    {
		// Builds a new dictionary from translated copies, because each pair.Value is a copy of the
		// struct and translating it in place would be lost. Building a new dictionary also avoids
		// writing into the one being enumerated.
		var _data = new Dictionary<int, stHeroRelationParam>();
		foreach(var pair in data)
		{
			var tempData = pair.Value;
			tempData.Translate();
			_data[pair.Key] = tempData;
		}
		data = _data;
    }


}
/*hero_stone_params英雄宝石参数*/

public class HeroStoneTable : TableBase
{

	public HeroStoneTable() {}

	/// <summary>
	/// A single integer per row. Converter reads it directly as the row value rather than from a
	/// field dictionary.
	/// </summary>
	public int StoneNum 	 { get; private set; }

	public override void Dispose()
	{
	}

	/// <summary>
	/// Layout: row id, then StoneNum; Deserialize reads them in the same order.
	/// </summary>
	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;
		WriteInteger(id);
		WriteInteger(StoneNum);
	}

	public override void Deserialize(Stream stream)
	{
		id = ReadInteger(stream);
		StoneNum = ReadInteger(stream);
	}

	//LOAD_TABLE_DO_NOT_EDIT
	/// <summary> 加载数据 </summary>
	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		int count = ReadVariant(stream);
		Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(count);
		for (int i = 0; i < count; i++)
		{
			HeroStoneTable item = new HeroStoneTable();
			item.Deserialize(stream);
			dict.Add(item.id, item);
		}        
		return dict;
	}

    /// <summary>
    // 其他格式的数据转为hero_stoneTable表结构
    /// </summary>
    public static Dictionary<int, TableBase> Converter(object jsonData)
	{
		if (jsonData == null) return null;
		var data = (Dictionary<object, object>)jsonData;
		var dict = new Dictionary<int, TableBase>(data.Count);

		foreach (var pair in data)
		{
			var tableItemID = (int)(pair.Key);
			// Unlike the other converters, the item is created before the try, but it is added
			// only on success. A value that is not a boxed int throws InvalidCastException inside
			// the try, and the row is logged and skipped.
			var item = new HeroStoneTable();
			try
			{
				item.id = tableItemID;

				item.StoneNum = (int)(pair.Value);

				dict.Add(tableItemID, item);
			}
			catch(Exception e)
			{
				Log.e("解析 HeroStoneTable 表格失败：{0}, {1}", new object[] { tableItemID, e.StackTrace });
			}
		}
		return dict;
	}
	//END_LOAD_TABLE_DO_NOT_EDIT
}
/*HeroicIllustrations英雄图鉴等级增加属性表*/

/// <summary>
// TableName=英雄图鉴等级增加属性表
/// </summary>
public class HeroicIllustrationsTable : TableBase
{

	public HeroicIllustrationsTable() {}

	/// <summary>
	/// Converter sets this equal to the row id, yet the binary layout stores it separately after
	/// id.
	/// </summary>
	public int BuffID 	 { get; set; }

	/// <summary>
	// 图鉴名称
	/// </summary>
	public string Name 	 { get; set; }

	public List<int> FellowList 	 { get; set; }

	/// <summary>
	/// Rows of integers; a null cell in the source data is stored as 0.
	/// </summary>
	public List<List<int>> Buff 	 { get; set; }

	/// <summary>
	/// Empties FellowList and each Buff row before dropping the references. The outer Buff list is
	/// dropped without being cleared.
	/// </summary>
	public override void Dispose()
	{
		if(FellowList != null)
		{
			FellowList.Clear();
			FellowList = null;
		}
		if(Buff != null)
		{
			for (int i = 0; i < Buff.Count; i++)
			{   
				Buff[i].Clear();
			}
			Buff = null;
		}
	}

	/// <summary>
	/// Layout: id, BuffID, Name, FellowList count and items, then Buff row count and, for each row,
	/// its length and integers. Buff cells go through the single-argument writer, so this.stream
	/// must be set first.
	/// </summary>
	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;
		WriteInteger(id);
		WriteInteger( BuffID );
		WriteString( Name );
		int FellowListCount = FellowList == null ? 0 : FellowList.Count;
		WriteVariant(ref stream, FellowListCount);
		int FellowListItem;
		for (int i = 0; i < FellowListCount; i++)
		{
			FellowListItem = FellowList[i];
			WriteInteger(ref stream, FellowListItem);
		}

		int BuffCount = Buff == null ? 0 : Buff.Count;
		WriteVariant(ref stream, BuffCount);
		for (int i = 0; i < BuffCount; i++)
		{
			List<int> list = Buff[i];
			int listCount = list.Count;
			WriteVariant(ref stream, listCount);
			for (int j = 0; j < listCount; j++)
			{
				WriteInteger( list[j] );
			}
		}
	}

	/// <summary>
	/// Always allocates new lists, so empty counts give empty lists rather than null. The reading
	/// order must match Serialize.
	/// </summary>
	public override void Deserialize(Stream stream)
	{
		id = ReadInteger(stream);
		BuffID = ReadInteger( stream );
		Name = ReadString( stream );

		int FellowListCount = ReadVariant(stream);
		FellowList = new List<int>(FellowListCount);
		int _FellowListItem;
		for (int i = 0;i < FellowListCount; i++)
		{
			_FellowListItem = 0;
			_FellowListItem = ReadInteger(stream);
			FellowList.Add( _FellowListItem );
		}

		int count = ReadVariant(stream);
		Buff = new List<List<int>>(count);
		for (int i = 0; i < count; i++)
		{
			int rowCount = ReadVariant(stream);
			List<int> list = new List<int>(rowCount);
			for (int j = 0; j < rowCount; j++)
			{
				int item = ReadInteger(stream);
				list.Add(item);
			}
			Buff.Add(list);
		}
	}

	//LOAD_TABLE_DO_NOT_EDIT
	/// <summary> 加载数据 </summary>
	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		int count = ReadVariant(stream);
		Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(count);
		for (int i = 0; i < count; i++)
		{
			HeroicIllustrationsTable item = new HeroicIllustrationsTable();
			item.Deserialize(stream);
			dict.Add(item.id, item);
		}        
		return dict;
	}

    /// <summary>
    // 其他格式的数据转为HeroicIllustrationsTable表结构
    /// </summary>
    public static Dictionary<int, TableBase> Converter(object jsonData)
	{
		if (jsonData == null) return null;
		var data = (Dictionary<object, object>)jsonData;
		var dict = new Dictionary<int, TableBase>(data.Count);

		foreach (var pair in data)
		{
			var tableItemID = (int)(pair.Key);
			var tableItemValue = (Dictionary<object, object>)pair.Value;
			try
			{
				var item = new HeroicIllustrationsTable();

				item.id = tableItemID;

				// BuffID is not read from the source; it is copied from the row id, so the two
				// always match for converted rows.
				item.BuffID = item.id;

				// A (string) cast accepts a null value, but a missing "name" key throws
				// KeyNotFoundException and skips the row.
				item.Name = (string)(tableItemValue["name"]);

				var fellow_list = (List<object>)tableItemValue["fellow_list"];
				item.FellowList = new List<int>(fellow_list.Count);
				for(int i = 0; i < fellow_list.Count; i++)
				{
					item.FellowList.Add((int)fellow_list[i]);
				}

				var buff = (List<object>)tableItemValue["buff"];
				item.Buff = new List<List<int>>(buff.Count);
				for(int i = 0; i < buff.Count; i++)
				{
					var listItem = (List<object>)buff[i];
					var subList = new List<int>(listItem.Count);
					for(int j = 0; j < listItem.Count; j++)
					{
						// Null cells become 0; for example, [5, null, 7] yields [5, 0, 7].
						// Non-null cells must be boxed ints.
						int cell = 0;
						if(listItem[j] != null)
						{
							cell = (int)listItem[j];
						}
						subList.Add(cell);
					}
					item.Buff.Add(subList);
				}

				dict.Add(tableItemID, item);
			}
			catch(Exception e)
			{
				Log.e("解析 HeroicIllustrationsTable 表格失败：{0}, {1}", new object[] { tableItemID, e.StackTrace });
			}
		}
		return dict;
	}
	//END_LOAD_TABLE_DO_NOT_EDIT
}
/*imbue_srystal_params宝石镶嵌配置*/

public class ImbueSrystalTable : TableBase
{
	/// <summary>
	/// One inlay entry holding only the array of consumed items. Its binary form is whatever
	/// ItemData.SerializeArray writes, and Deserialize relies on ItemData.DeserializeArray to read
	/// that same form.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 1)]
	public struct stImbueSrystalParam
	{
		public ItemData[] ConsumeVIList
		{
			get;
			set;
		}

		/// <summary>
		/// Calls Dispose on each array element and then drops the array. The table calls this on a
		/// dictionary copy, so the null assignment affects only that copy.
		/// </summary>
		public void Dispose()
		{
			if(ConsumeVIList != null)
			{
				for(int i = 0; i < ConsumeVIList.Length; i++)
				{
					ConsumeVIList[i].Dispose();
				}
				ConsumeVIList = null;
			}
		}

		public void Serialize(ref Stream stream)
		{
			ItemData.SerializeArray(ref stream, ConsumeVIList);
		}

		public void Deserialize(Stream stream)
		{
			ConsumeVIList = ItemData.DeserializeArray(stream);
		}
	}

	public ImbueSrystalTable() {}

	public Dictionary<int, stImbueSrystalParam> data 	 { get; private set; }

	public override void Dispose()
	{
		if(data != null)
		{
			foreach(var pair in data)
			{
				pair.Value.Dispose();
			}
			data.Clear();
			data = null;
		}
	}

	/// <summary>
	/// Layout: row id, entry count, then for each entry its key followed by its ItemData array.
	/// </summary>
	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;
		WriteInteger(id);

		int dataCount = data == null ? 0 : data.Count;
		WriteVariant(ref this.stream, dataCount);

		foreach(var pair in data)
		{
			WriteInteger(pair.Key);
			pair.Value.Serialize(ref stream);
		}
	}

	public override void Deserialize(Stream stream)
	{
		id = ReadInteger(stream);
		int count = ReadVariant(stream);
		if (data == null)
		{
			data = new Dictionary<int, stImbueSrystalParam>(count);
		}
		else
		{
			data.Clear();
		}
		
		for (int i = 0; i < count; i++)
		{
			int key = ReadInteger(stream);
			// ConsumeVIList on this default struct is replaced wholesale by the array that
			// DeserializeArray returns.
			stImbueSrystalParam value = default(stImbueSrystalParam);
			value.Deserialize(stream);
			data.Add(key, value);
		}
	}

	//LOAD_TABLE_DO_NOT_EDIT
	/// <summary> 加载数据 </summary>
	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		int count = ReadVariant(stream);
		Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(count);
		for (int i = 0; i < count; i++)
		{
			ImbueSrystalTable item = new ImbueSrystalTable();
			item.Deserialize(stream);
			dict.Add(item.id, item);
		}        
		return dict;
	}

    /// <summary>
    // 其他格式的数据转为imbue_srystalTable表结构
    /// </summary>
    public static Dictionary<int, TableBase> Converter(object jsonData)
	{
		if (jsonData == null) return null;
		var data = (Dictionary<object, object>)jsonData;
		var dict = new Dictionary<int, TableBase>(data.Count);

		foreach (var pair in data)
		{
			var tableItemID = (int)(pair.Key);
			var tableItemValue = (Dictionary<object, object>)pair.Value;
			try
			{
				var item = new ImbueSrystalTable();

				item.id = tableItemID;

				if (item.data == null)
				{
					item.data = new Dictionary<int, stImbueSrystalParam>(tableItemValue.Count);
				}
				else
				{
					item.data.Clear();
				}
				
				foreach(var subPair in tableItemValue)
				{
					int subKey = (int)(subPair.Key);
					var subTableItemValue = (Dictionary<object, object>)subPair.Value;

					stImbueSrystalParam subValue = default (stImbueSrystalParam);


					// Required key. Each element is passed to ItemData.Parse in order, so array
					// index i matches list index i.
					var consume_items_list = (List<object>)subTableItemValue["consume_items_list"];
					subValue.ConsumeVIList = new ItemData[consume_items_list.Count];
					for(int i = 0; i < consume_items_list.Count; i++)
					{
						ItemData temp_ConsumeVIList = new ItemData();
						temp_ConsumeVIList.Parse(consume_items_list[i]);
						subValue.ConsumeVIList[i] = temp_ConsumeVIList;
					}

					item.data.Add(subKey, subValue);
				}

				dict.Add(tableItemID, item);
			}
			catch(Exception e)
			{
				Log.e("解析 ImbueSrystalTable 表格失败：{0}, {1}", new object[] { tableItemID, e.StackTrace });
			}
		}
		return dict;
	}
	//END_LOAD_TABLE_DO_NOT_EDIT
}
/*item_path物品掉落表*/

public class ItemPathTable : TableBase
{

	public ItemPathTable() {}

	public string Description 	 { get; private set; }

	public string Location 	 { get; private set; }

	public override void Dispose()
	{
	}

	/// <summary>
	/// Layout: row id, Description, Location; Deserialize reads them in the same order.
	/// </summary>
	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;
		WriteInteger(id);
		WriteString(Description);
		WriteString(Location);
	}

	public override void Deserialize(Stream stream)
	{
		id = ReadInteger(stream);
		Description = ReadString(stream);
		Location = ReadString(stream);
	}

	//LOAD_TABLE_DO_NOT_EDIT
	/// <summary> 加载数据 </summary>
	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		int count = ReadVariant(stream);
		Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(count);
		for (int i = 0; i < count; i++)
		{
			ItemPathTable item = new ItemPathTable();
			item.Deserialize(stream);
			dict.Add(item.id, item);
		}        
		return dict;
	}

    /// <summary>
    // 其他格式的数据转为itemPathTable表结构
    /// </summary>
    public static Dictionary<int, TableBase> Converter(object jsonData)
	{
		if (jsonData == null) return null;
		var data = (Dictionary<object, object>)jsonData;
		var dict = new Dictionary<int, TableBase>(data.Count);

		foreach (var pair in data)
		{
			var tableItemID = (int)(pair.Key);
			var tableItemValue = (Dictionary<object, object>)pair.Value;
			try
			{
				var item = new ItemPathTable();

				item.id = tableItemID;

				// Both keys are required. The (string) cast accepts null values, but a missing key
				// throws KeyNotFoundException and skips the row.
				item.Description = (string)(tableItemValue["Description"]);

				item.Location = (string)(tableItemValue["Location"]);

				dict.Add(tableItemID, item);
			}
			catch(Exception e)
			{
				Log.e("解析 ItemPathTable 表格失败：{0}, {1}", new object[] { tableItemID, e.StackTrace });
			}
		}
		return dict;
	}
	//END_LOAD_TABLE_DO_NOT_EDIT
}
/*item_params*/

public class ItemTable : TableBase
{

	public ItemTable() {}

	public int BagType 	 { get; private set; }

	/// <summary>
	/// Jagged array written last in the binary layout; each row keeps its own length.
	/// </summary>
	public int[][] ChangeList 	 { get; private set; }

	public string Description 	 { get; private set; }

	public int EnchantValue 	 { get; private set; }

	public string Icon 	 { get; private set; }

	/// <summary>
	/// Converted from an integer flag: any nonzero value is true.
	/// </summary>
	public bool IsUsed 	 { get; private set; }

	public int ItemType 	 { get; private set; }

	public int[] Location 	 { get; private set; }

	public int MaxCount 	 { get; private set; }

	public string Name 	 { get; private set; }

	/// <summary>
	/// Derived in Converter from the source "Path" text, not read from a column of its own.
	/// </summary>
	public bool IsFragment { get; private set; }

	public int Price 	 { get; private set; }

	public int Quality 	 { get; private set; }

	public string Resource 	 { get; private set; }

	public int SortVal 	 { get; private set; }

	public int UseLevel 	 { get; private set; }

	public int Value 	 { get; private set; }

	/// <summary>
	// 信息
	/// </summary>
	public string DropWays 	 { get; private set; }

	public string ItemShowTypeName 	 { get; private set; }

	/// <summary>
	/// Nulls each ChangeList row, the ChangeList array and Location. Scalar and string fields are
	/// left as they are.
	/// </summary>
	public override void Dispose()
	{
		if(ChangeList != null)
		{
			for (int i = 0; i < ChangeList.Length; i++)
			{   
				ChangeList[i] = null;
			}
			ChangeList = null;
		}
		Location = null;
	}

	/// <summary>
	/// The layout follows the write order below, not declaration order: Location and ChangeList
	/// come last, after ItemShowTypeName. Any field added here must be added at the same point in
	/// Deserialize, or every later field reads the wrong bytes.
	/// </summary>
	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;
		WriteInteger(id);
		WriteInteger(BagType);
		WriteString(Description);
		WriteInteger(EnchantValue);
		WriteString(Icon);
		WriteBoolean(IsUsed);
		WriteInteger(ItemType);
		WriteInteger(MaxCount);
		WriteString(Name);
		WriteBoolean(IsFragment);
		WriteInteger(Price);
		WriteInteger(Quality);
		WriteString(Resource);
		WriteInteger(SortVal);
		WriteInteger(UseLevel);
		WriteInteger(Value);
		WriteString(DropWays);
		WriteString(ItemShowTypeName);
		int LocationCount = Location == null ? 0 : Location.Length;
		// Written as a count followed by that many integers; a null Location is written as zero.
		WriteVariant(ref this.stream, LocationCount);
		int LocationItem;
		for (int i = 0; i < LocationCount; i++)
		{
			LocationItem = Location[i];
			WriteInteger(LocationItem);
		}

		int count = ChangeList == null ? 0 : ChangeList.Length;
		WriteVariant(ref stream, count);
		for (int i = 0; i < count; i++)
		{
			int[] row = ChangeList[i];
			// Each row's own length precedes its integers, so rows may differ in length. For
			// example, [[1,2,3],[4]] writes 2, 3, 1, 2, 3, 1, 4.
			WriteVariant(ref stream, row.Length);
			for (int j = 0; j < row.Length; j++)
			{
				WriteInteger(row[j]);
			}
		}
	}

	/// <summary>
	/// Reads fields in the order Serialize writes them. Location and ChangeList are always
	/// allocated, so zero counts yield empty arrays rather than null.
	/// </summary>
	public override void Deserialize(Stream stream)
	{
		id = ReadInteger(stream);
		BagType = ReadInteger(stream);
		Description = ReadString(stream);
		EnchantValue = ReadInteger(stream);
		Icon = ReadString(stream);
		IsUsed = ReadBoolean(stream);
		ItemType = ReadInteger(stream);
		MaxCount = ReadInteger(stream);
		Name = ReadString(stream);
		IsFragment = ReadBoolean(stream);
		Price = ReadInteger(stream);
		Quality = ReadInteger(stream);
		Resource = ReadString(stream);
		SortVal = ReadInteger(stream);
		UseLevel = ReadInteger(stream);
		Value = ReadInteger(stream);
		DropWays = ReadString(stream);
		ItemShowTypeName = ReadString(stream);
		int LocationCount = ReadVariant(stream);
		Location = new int[LocationCount];
		int _LocationItem;
		for (int i = 0;i < LocationCount; i++)
		{
			Location[i] = 0;
			_LocationItem = ReadInteger(stream);
			Location[i] = _LocationItem;
		}

		int count = ReadVariant(stream);
		ChangeList = new int[count][];
		for (int i = 0; i < count; i++)
		{
			int rowCount = ReadVariant(stream);
			int[] row = new int[rowCount];
			for (int j = 0; j < rowCount; j++)
			{
				row[j] = ReadInteger(stream);
			}
			ChangeList[i] = row;
		}
	}

	//LOAD_TABLE_DO_NOT_EDIT
	/// <summary> 加载数据 </summary>
	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		int count = ReadVariant(stream);
		Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(count);
		for (int i = 0; i < count; i++)
		{
			ItemTable item = new ItemTable();
			item.Deserialize(stream);
			dict.Add(item.id, item);
		}        
		return dict;
	}

    /// <summary>
    // 其他格式的数据转为itemTable表结构
    /// </summary>
    public static Dictionary<int, TableBase> Converter(object jsonData)
	{
		if (jsonData == null) return null;
		var data = (Dictionary<object, object>)jsonData;
		var dict = new Dictionary<int, TableBase>(data.Count);

		foreach (var pair in data)
		{
			var tableItemID = (int)(pair.Key);
			var tableItemValue = (Dictionary<object, object>)pair.Value;
			try
			{
				var item = new ItemTable();

				item.id = tableItemID;

				/// <summary>
				// 物品类型
				/// </summary>
				item.BagType = (int)(tableItemValue["BagType"]);

				/// <summary>
				// 描述
				/// </summary>
				item.Description = (string)(tableItemValue["Description"]);

				/// <summary>
				// 分解
				/// </summary>
				item.EnchantValue = (int)(tableItemValue["EnchantValue"]);

				/// <summary>
				// 图标
				/// </summary>
				item.Icon = (string)(tableItemValue["Icon"]);

				/// <summary>
				// 是否可被使用
				/// </summary>
				item.IsUsed = (int)(tableItemValue["IsUsed"]) != 0;

				/// <summary>
				// 道具类型
				/// </summary>
				item.ItemType = (int)(tableItemValue["ItemType"]);

				/// <summary>
				// 堆叠上限
				/// </summary>
				item.MaxCount = (int)(tableItemValue["MaxCount"]);

				/// <summary>
				// 名称，-1为金币，-2为钻石
				/// </summary>
				item.Name = (string)(tableItemValue["Name"]);

				/// <summary>
				// 来源图标
				/// </summary>
				var __Path = (string)(tableItemValue["Path"]);
				// IsFragment comes from the Path text. If it parses as a float under the current
				// culture and is at least 1, the row counts as a fragment. For example, "2" gives
				// true, while "0.5", "0", an empty string or a null value give false.
				float __pathNumber = 0;
				if(float.TryParse(__Path, out __pathNumber))
				{
					item.IsFragment = (__pathNumber >= 1) ? true : false;
				}
				else
				{
					item.IsFragment = false;
				}
				/// <summary>
				// 售价
				/// </summary>
				item.Price = (int)(tableItemValue["Price"]);

				/// <summary>
				// 闪光类型
				/// </summary>
				item.Quality = (int)(tableItemValue["Quality"]);

				/// <summary>
				// 来源
				/// </summary>
				item.Resource = (string)(tableItemValue["Resource"]);

				/// <summary>
				// 排序（每段100）
				/// </summary>
				item.SortVal = (int)(tableItemValue["SortVal"]);

				/// <summary>
				// 道具等级
				/// </summary>
				item.UseLevel = (int)(tableItemValue["UseLevel"]);

				/// <summary>
				// 在vip或关卡表中用的值,一般0和1
				/// </summary>
				item.Value = (int)(tableItemValue["Value"]);

				/// <summary>
				// 信息
				/// </summary>
				item.DropWays = !tableItemValue.ContainsKey("DropWays") ? string.Empty : (string)(tableItemValue["DropWays"]);

				/// <summary>
				// 道具类型
				/// </summary>
				item.ItemShowTypeName = !tableItemValue.ContainsKey("ItemShowTypeName") ? string.Empty : (string)(tableItemValue["ItemShowTypeName"]);

				/// <summary>
				// 索引
				/// </summary>
				var Location = !tableItemValue.ContainsKey("Location") ? new List<object>() : (List<object>)(tableItemValue["Location"]);
				// A missing Location key was replaced by an empty list above, so Location is never
				// null for converted rows. DropWays and ItemShowTypeName are the other optional
				// keys; every remaining key is required, and its absence skips the row.
				item.Location = new int[Location.Count];
				for(int Location_idx = 0; Location_idx < Location.Count; Location_idx++)
				{
					item.Location[Location_idx] = (int)(Location[Location_idx]);
				}

				// Required key that must be a list of lists of boxed ints; each inner list becomes
				// one row of the jagged array.
				var ChangeList = (List<object>)tableItemValue["ChangeList"];
				item.ChangeList = new int[ChangeList.Count][];
				for(int i = 0; i < ChangeList.Count; i++)
				{
					var listItem = (List<object>)ChangeList[i];
					var subList = new int[listItem.Count];
					for(int j = 0; j < listItem.Count; j++)
					{
						subList[j] = (int)(listItem[j]);
					}
					item.ChangeList[i] = subList;
				}

				dict.Add(tableItemID, item);
			}
			catch(Exception e)
			{
				Log.e("解析 ItemTable 表格失败：{0}, {1}", new object[] { tableItemID, e.StackTrace });
			}
		}
		return dict;
	}
	//END_LOAD_TABLE_DO_NOT_EDIT

	public override void Translate()
    {
		// Only Name and Description are passed through MLManager.GetString; Resource, DropWays and
		// ItemShowTypeName keep the values read.
		Name = MLManager.GetString(Name);
		Description = MLManager.GetString(Description);
    }
}
/*load*/

/// <summary>
// 加载文本
/// </summary>
public class LoadTable : TableBase
{

	public LoadTable() {}

	/// <summary>
	/// Text entries of one row, keyed by an integer. The dictionary stays null until Deserialize or
	/// Converter fills it.
	/// </summary>
	public Dictionary<int, string> data 	 { get; private set; }

	/// <summary>
	/// Returns the text for id, or null when the key is absent, since TryGetValue leaves the out
	/// value at its default.
	/// </summary>
	public string GetContent(int id)
	{
		string __content__;
		data.TryGetValue(id, out __content__);
		return __content__;
	}

	/// <summary>
	/// Zero while data is null, so a size check works before any data has been loaded.
	/// </summary>
	public int DataCount { get { return data == null ? 0 : data.Count;}}

	[NoToLua]
	public override void Dispose()
	{
		if (data != null) 
		{
			data.Clear();
		}
		data = null;
	}

	/// <summary>
	/// Layout: row id, entry count, then each key followed by its string.
	/// </summary>
	[NoToLua]
	public override void Serialize(ref Stream stream) 
	{
		this.stream = stream;
		WriteInteger( id );

		int dataCount = data == null ? 0 : data.Count;
		WriteVariant(ref this.stream, dataCount);

		foreach(var pair in data)
		{
			WriteInteger( pair.Key );
			WriteString( pair.Value );
		}
	}

	[NoToLua]
	public override void Deserialize(Stream stream) 
	{ 
		id = ReadInteger( stream );
		int count = ReadVariant(stream);
		// Always builds a new dictionary; HeroRelationTable and ImbueSrystalTable instead clear
		// and reuse an existing one. A repeated key throws from Add.
		data = new Dictionary<int, string>(count);
		for (int i = 0; i < count; i++)
		{
			int key = ReadInteger(stream);
			string str = ReadString(stream);
			data.Add(key, str);
		}
	}

	//LOAD_TABLE_DO_NOT_EDIT
	/// <summary> 加载数据 </summary>
	[NoToLua]
	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		int count = ReadVariant(stream);
		Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(count);
		for (int i = 0; i < count; i++)
		{
			LoadTable item = new LoadTable();
			item.Deserialize(stream);
			dict.Add(item.id, item);
		}        
		return dict;
	}

    /// <summary>
    // 其他格式的数据转为loadTable表结构
    /// </summary>
    [NoToLua]
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
		// Same input shape as HeroRelationTable's Converter: row id mapped to entry key mapped to
		// field dictionary.
		if (jsonData == null) return null;
		var data = (Dictionary<object, object>)jsonData;
		var dict = new Dictionary<int, TableBase>(data.Count);

		foreach (var pair in data)
		{
			var tableItemID = (int)(pair.Key);
			var tableItemValue = (Dictionary<object, object>)pair.Value;
			try
			{
				var item = new LoadTable();

				item.id = tableItemID;

				if (item.data == null)
				{
					item.data = new Dictionary<int, string>(tableItemValue.Count);
				}
				else
				{
					item.data.Clear();
				}
				
				foreach(var subPair in tableItemValue)
				{
					int subKey = (int)(subPair.Key);
					var subTableItemValue = (Dictionary<object, object>)subPair.Value;

					// Each entry must be a field dictionary with a "content" key; the (string)
					// cast accepts null text.
					item.data.Add(subKey, (string)(subTableItemValue["content"]));
				}

				dict.Add(tableItemID, item);
			}
			catch(Exception e)
			{
				Log.e("解析 LoadTable 表格失败：{0}, {1}", new object[] { tableItemID, e.StackTrace });
			}
		}
		return dict;
	}
	//END_LOAD_TABLE_DO_NOT_EDIT
}
