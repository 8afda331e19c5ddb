/*
 * Loads and saves a flat table in which each row holds an id plus two integers, AddLuckyVal and
 * Rate. Parser reads a row count from a binary stream and calls Deserialize per row. Converter
 * reads both fields by name from one dictionary per row. Serialize and Deserialize use the same
 * order: id, AddLuckyVal, Rate.
 */
using System;
using System.IO;
using System.Collections.Generic;
public class SnatchTreasureRateTable : TableBase
{
	public SnatchTreasureRateTable()
	{
	}

	public int AddLuckyVal
	{
		get;
		private set;
	}

	public int Rate
	{
		get;
		private set;
	}

	/// <summary>
	/// The row holds no collections, so there is nothing to release.
	/// </summary>
	public override void Dispose()
	{
	}

	public override void Serialize(ref Stream stream)
	{
		// Assigned first because the instance WriteInteger writes to this field.
		this.stream = stream;
		this.WriteInteger(this.id);
		this.WriteInteger(this.AddLuckyVal);
		this.WriteInteger(this.Rate);
	}

	public override void Deserialize(Stream stream)
	{
		this.id = TableBase.ReadInteger(stream);
		this.AddLuckyVal = TableBase.ReadInteger(stream);
		this.Rate = TableBase.ReadInteger(stream);
	}

	public static System.Collections.Generic.Dictionary<int, TableBase> Parser(Stream stream)
	{
		int count = TableBase.ReadVariant(stream);
		System.Collections.Generic.Dictionary<int, TableBase> rows = new System.Collections.Generic.Dictionary<int, TableBase>(count);
		for (int i = 0; i < count; i++)
		{
			SnatchTreasureRateTable snatchTreasureRateTable = new SnatchTreasureRateTable();
			snatchTreasureRateTable.Deserialize(stream);
			// A duplicate id in the stream makes Add throw, and this method does not catch it.
			rows.Add(snatchTreasureRateTable.id, snatchTreasureRateTable);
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
			System.Collections.Generic.Dictionary<object, object> fields = (System.Collections.Generic.Dictionary<object, object>)entry.Value;
			try
			{
				SnatchTreasureRateTable snatchTreasureRateTable = new SnatchTreasureRateTable();
				snatchTreasureRateTable.id = rowId;
				// Both fields are required. A missing key or a non-int value passes the row id and
				// stack trace to Log.e and skips the row.
				snatchTreasureRateTable.AddLuckyVal = (int)fields["AddLuckyVal"];
				snatchTreasureRateTable.Rate = (int)fields["Rate"];
				rows.Add(rowId, snatchTreasureRateTable);
			}
			catch (Exception ex)
			{
				Log.e("解析 SnatchTreasureRateTable 表格失败：{0}, {1}", new object[]
				{
					rowId,
					ex.StackTrace
				});
			}
		}
		return rows;
	}
}
