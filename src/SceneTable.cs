/*
 * Holds table rows, each an id mapped to a set of stSceneItem entries that are kept both in a
 * key-indexed dictionary and in an array in load order. Parser reads rows from a binary stream by
 * calling Deserialize once per row. Converter builds rows from parsed JSON through
 * stSceneItem.Parse. Serialize writes the same layout that Deserialize reads. Because stSceneItem
 * is a struct, the dictionary and the array hold separate copies that share only their list
 * references, so Translate has to update both.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

public class SceneTable : TableBase
{
	public SceneTable()
	{
	}

	public Dictionary<int, stSceneItem> Items { get; private set; }
	public stSceneItem[] ArrItems { get; private set; }

	/// <summary>
	/// Each item's Dispose runs on a copy of the struct, so its only effect on the stored items is
	/// clearing their shared lists.
	/// </summary>
	public override void Dispose()
	{
		if (null != this.Items)
		{
			foreach (KeyValuePair<int, stSceneItem> item in this.Items)
			{
				item.Value.Dispose();
			}
			this.Items.Clear();
			this.Items = null;
			this.ArrItems = null;
		}
	}

	/// <summary>
	/// Layout is the id, a variant-encoded entry count, then each key followed by its item;
	/// Deserialize must read them in this same order.
	/// </summary>
	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;
		this.WriteInteger(this.id);
		int nCount = (null == this.Items) ? 0 : this.Items.Count;
		SceneTable.WriteVariant(ref stream, nCount);
		if (null != this.Items)
		{
			foreach (KeyValuePair<int, stSceneItem> kv in this.Items)
			{
				this.WriteInteger(kv.Key);
				kv.Value.Serialize(ref stream);
			}
		}
	}

	public override void Deserialize(Stream stream)
	{
		this.id = SceneTable.ReadInteger(stream);
		int nCount = SceneTable.ReadVariant(stream);
		// The dictionary is allocated only on first load; the array is sized to nCount on every
		// load.
		if (null == this.Items)
		{
			this.Items = new Dictionary<int, stSceneItem>(nCount);
		}
		else
		{
			this.Items.Clear();
		}
		this.ArrItems = new stSceneItem[nCount];
		for (int idx = 0; idx < nCount; ++idx)
		{
			int kkey;
			stSceneItem value;
			kkey = SceneTable.ReadInteger(stream);
			value = new stSceneItem();
			value.Deserialize(stream);
			// Add throws on a duplicate key in the stream, which abandons the load part way
			// through.
			this.Items.Add(kkey, value);
			this.ArrItems[idx] = value;
		}
	}

	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		// The stream starts with a variant row count followed by that many rows in Deserialize's
		// layout; a repeated row id throws from Add.
		int nCount = TableBase.ReadVariant(stream);
		Dictionary<int, TableBase> xmlList = new Dictionary<int, TableBase>(nCount);
		for (int idx = 0; idx < nCount; ++idx)
		{
			SceneTable table = new SceneTable();
			table.Deserialize(stream);
			xmlList.Add(table.id, table);
		}
		return xmlList;
	}

	public static Dictionary<int, TableBase> Converter(object jsonData)
	{
		if(null == jsonData)
		{
			return null;
		}
		// Expects row id → (stage id → field dictionary). A failed cast on a row's key or value
		// happens outside the try and escapes to the caller, while a failure inside the try only
		// drops that row.
		Dictionary<object, object> source = (Dictionary<object, object>)jsonData;
		Dictionary<int, TableBase> rows = new Dictionary<int, TableBase>(source.Count);
		foreach (KeyValuePair<object, object> kv in source)
		{
			int rowId = (int)kv.Key;
			Dictionary<object, object> stages = (Dictionary<object, object>)kv.Value;
			try
			{
				SceneTable table = new SceneTable();
				table.id = rowId;
				table.Items = new Dictionary<int, stSceneItem>(stages.Count);
				table.ArrItems = new stSceneItem[stages.Count];
				// Array slots are filled in the dictionary's enumeration order, and ArrItems
				// exposes that order.
				int i = 0;
				foreach (KeyValuePair<object, object> stageEntry in stages)
				{
					int stageId = (int)stageEntry.Key;
					Dictionary<object, object> stageFields = (Dictionary<object, object>)stageEntry.Value;
					stSceneItem item = new stSceneItem();
					item.Parse(stageFields);
					table.Items.Add(stageId, item);
					table.ArrItems[i] = item;
					i++;
				}
				rows.Add(rowId, table);
			}
			catch (Exception ex)
			{
				Log.e("解析 SceneTable 表格失败：{0}, {1}", rowId, ex.StackTrace);
			}
		}

		return rows;
	}

	public override void Translate()
	{
		Dictionary<int, stSceneItem> itemsNew = new Dictionary<int, stSceneItem>();
		// item is a copy, so each translated copy is written back into a new dictionary;
		// ArrItems[i].Translate() below changes the array element in place instead.
		foreach (KeyValuePair<int, stSceneItem> kv in this.Items)
		{
			stSceneItem item = kv.Value;
			item.Translate();
			itemsNew[kv.Key] = item;
		}
		this.Items = itemsNew;
		if(null != ArrItems)
		{
			for(int i = 0; i < ArrItems.Length; ++i)
			{
				ArrItems[i].Translate();
			}
		}
	}
}
