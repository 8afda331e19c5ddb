/*
 * Loads and saves a table in which each row id maps to a list of item records, each holding
 * ItemID, ItemNum, ItemType and Rate as integers. Parser reads a row count from a binary stream
 * and calls Deserialize per row. Converter builds rows from parsed JSON-like dictionaries.
 * Serialize writes the integer id, a variant record count and then the four fields of each record
 * in that order, and Deserialize reads them back in the same order.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Collections.Generic;
public class SnatchItemTable : TableBase
{
	public SnatchItemTable()
	{
	}

	/// <summary>
	/// Records in source order. The list is null before loading and after Dispose.
	/// </summary>
	public List<SnatchItemTable.stSnatchItem> items
	{
		get;
		private set;
	}

	public override void Dispose()
	{
		if (this.items != null)
		{
			this.items.Clear();
		}
		this.items = null;
	}

	public override void Serialize(ref Stream stream)
	{
		// This field must be set before the instance WriteInteger calls, which write to it.
		this.stream = stream;
		this.WriteInteger(this.id);
		// A null list is written as zero records and reads back as an empty list.
		int count = (this.items != null) ? this.items.Count : 0;
		TableBase.WriteVariant(ref stream, count);
		for (int i = 0; i < count; i++)
		{
			SnatchItemTable.stSnatchItem stSnatchItem = this.items[i];
			this.WriteInteger(stSnatchItem.ItemID);
			this.WriteInteger(stSnatchItem.ItemNum);
			this.WriteInteger(stSnatchItem.ItemType);
			this.WriteInteger(stSnatchItem.Rate);
		}
	}

	public override void Deserialize(Stream stream)
	{
		this.id = TableBase.ReadInteger(stream);
		int count = TableBase.ReadVariant(stream);
		if (this.items == null)
		{
			// A new list is presized to the count. An existing one is cleared, so a repeated call
			// replaces its contents.
			this.items = new System.Collections.Generic.List<SnatchItemTable.stSnatchItem>(count);
		}
		else
		{
			this.items.Clear();
		}
		for (int i = 0; i < count; i++)
		{
			SnatchItemTable.stSnatchItem item = default(SnatchItemTable.stSnatchItem);
			item.ItemID = TableBase.ReadInteger(stream);
			item.ItemNum = TableBase.ReadInteger(stream);
			item.ItemType = TableBase.ReadInteger(stream);
			item.Rate = TableBase.ReadInteger(stream);
			this.items.Add(item);
		}
	}

	public static System.Collections.Generic.Dictionary<int, TableBase> Parser(Stream stream)
	{
		int count = TableBase.ReadVariant(stream);
		System.Collections.Generic.Dictionary<int, TableBase> rows = new System.Collections.Generic.Dictionary<int, TableBase>(count);
		for (int i = 0; i < count; i++)
		{
			SnatchItemTable snatchItemTable = new SnatchItemTable();
			snatchItemTable.Deserialize(stream);
			rows.Add(snatchItemTable.id, snatchItemTable);
		}
		return rows;
	}

	public static System.Collections.Generic.Dictionary<int, TableBase> Converter(object jsonData)
	{
		if (jsonData == null)
		{
			return null;
		}
		System.Collections.Generic.Dictionary<object, object> source = (System.Collections.Generic.Dictionary<object, object>)jsonData;
		System.Collections.Generic.Dictionary<int, TableBase> rows = new System.Collections.Generic.Dictionary<int, TableBase>(source.Count);
		foreach (System.Collections.Generic.KeyValuePair<object, object> entry in source)
		{
			int rowId = (int)entry.Key;
			// The row key and value casts happen before the try, so only per-record failures are
			// logged and skip the row.
			System.Collections.Generic.List<object> itemRows = (System.Collections.Generic.List<object>)entry.Value;
			try
			{
				SnatchItemTable snatchItemTable = new SnatchItemTable();
				snatchItemTable.id = rowId;
				snatchItemTable.items = new System.Collections.Generic.List<SnatchItemTable.stSnatchItem>(itemRows.Count);
				for (int i = 0; i < itemRows.Count; i++)
				{
					Dictionary<object, object> itemDict = (Dictionary<object, object>)itemRows[i];
					SnatchItemTable.stSnatchItem item = default(SnatchItemTable.stSnatchItem);
					// All four fields are required. A missing key or a non-int value drops the
					// whole row, not just this record.
					item.ItemID = (int)itemDict["ItemID"];
					item.ItemNum = (int)itemDict["ItemNum"];
					item.ItemType = (int)itemDict["ItemType"];
					item.Rate = (int)itemDict["Rate"];
					snatchItemTable.items.Add(item);
				}
				rows.Add(rowId, snatchItemTable);
			}
			catch (Exception ex)
			{
				Log.e("解析 SnatchItemTable 表格失败：{0}, {1}", new object[]
				{
					rowId,
					ex.StackTrace
				});
			}
		}
		return rows;
	}

	/// <summary>
	/// The public setters let Deserialize and Converter fill the fields directly on a local copy
	/// before adding it.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	public struct stSnatchItem
	{
		public int ItemID
		{
			get;
			set;
		}

		public int ItemNum
		{
			get;
			set;
		}

		public int ItemType
		{
			get;
			set;
		}

		public int Rate
		{
			get;
			set;
		}
	}
}
