/*
 * Holds, for each row id, a map from integer keys to a struct carrying a list of integer lists,
 * and moves that data between a binary stream and parsed dictionaries. Parser reads a row count
 * and builds one table per row through Deserialize, which reads the id, an entry count, and then
 * for each entry a key followed by the struct's nested counts and integers. Serialize writes the
 * same fields in the same order, so the two must change together. Converter builds rows from
 * nested Dictionary<object, object> and List<object> values instead, and logs and skips any row
 * whose contents fail to cast.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

public class PotentialMaxBaseTable : TableBase
{
	/// <summary>
	/// One entry's value: an outer count, then for each inner list its count and its integers.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct stPotentialMaxBaseParam
	{
		public List<List<int>> PotentialMax
		{
			get;
			set;
		}

		/// <summary>
		/// Empties each inner list and the outer list, then drops the reference; on a copy of the
		/// struct, the Clear calls still reach the shared lists but the null only affects the copy.
		/// </summary>
		public void Dispose()
		{
			if (this.PotentialMax != null)
			{
				for (int i = 0; i < this.PotentialMax.Count; i++)
				{
					this.PotentialMax[i].Clear();
				}
				this.PotentialMax.Clear();
				this.PotentialMax = null;
			}
		}

		public void Serialize(ref Stream stream)
		{
			// A null PotentialMax writes a count of zero, which Deserialize reads back as an empty
			// list rather than null. Example: [[3,5],[7]] writes 2, then 2, 3, 5, then 1, 7.
			int count = (this.PotentialMax == null) ? 0 : this.PotentialMax.Count;
			TableBase.WriteVariant(ref stream, count);
			for (int i = 0; i < count; i++)
			{
				List<int> list = this.PotentialMax[i];
				int innerCount = list.Count;
				TableBase.WriteVariant(ref stream, innerCount);
				for (int j = 0; j < innerCount; j++)
				{
					TableBase.WriteInteger(ref stream, list[j]);
				}
			}
		}

		public void Deserialize(Stream stream)
		{
			int count = TableBase.ReadVariant(stream);
			// An existing outer list is cleared and reused, while the inner lists are always built
			// fresh.
			if (this.PotentialMax == null)
			{
				this.PotentialMax = new List<List<int>>(count);
			}
			else
			{
				this.PotentialMax.Clear();
			}
			for (int i = 0; i < count; i++)
			{
				int innerCount = TableBase.ReadVariant(stream);
				List<int> list = new List<int>(innerCount);
				for (int j = 0; j < innerCount; j++)
				{
					int item = TableBase.ReadInteger(stream);
					list.Add(item);
				}
				this.PotentialMax.Add(list);
			}
		}
	}

	public Dictionary<int, PotentialMaxBaseTable.stPotentialMaxBaseParam> data
	{
		get;
		private set;
	}

	public override void Dispose()
	{
		if (this.data != null)
		{
			foreach (KeyValuePair<int, PotentialMaxBaseTable.stPotentialMaxBaseParam> entry in this.data)
			{
				// entry.Value is a struct copy, but its PotentialMax refers to the stored lists,
				// so those lists are emptied here.
				entry.Value.Dispose();
			}
			this.data.Clear();
			this.data = null;
		}
	}

	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;
		this.WriteInteger(this.id);
		// A null data writes a count of zero and no entries.
		int count = (this.data == null) ? 0 : this.data.Count;
		TableBase.WriteVariant(ref this.stream, count);
		if (this.data != null)
		foreach (KeyValuePair<int, PotentialMaxBaseTable.stPotentialMaxBaseParam> entry in this.data)
		{
			this.WriteInteger(entry.Key);
			entry.Value.Serialize(ref stream);
		}
	}

	public override void Deserialize(Stream stream)
	{
		// Read order is id, entry count, then a key and a struct for each entry, matching
		// Serialize.
		this.id = TableBase.ReadInteger(stream);
		int count = TableBase.ReadVariant(stream);
		if (this.data == null)
		{
			this.data = new Dictionary<int, PotentialMaxBaseTable.stPotentialMaxBaseParam>(count);
		}
		else
		{
			this.data.Clear();
		}
		for (int i = 0; i < count; i++)
		{
			int key = TableBase.ReadInteger(stream);
			PotentialMaxBaseTable.stPotentialMaxBaseParam value = default(PotentialMaxBaseTable.stPotentialMaxBaseParam);
			value.Deserialize(stream);
			this.data.Add(key, value);
		}
	}

	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		int rowCount = TableBase.ReadVariant(stream);
		Dictionary<int, TableBase> rows = new Dictionary<int, TableBase>(rowCount);
		for (int i = 0; i < rowCount; i++)
		{
			PotentialMaxBaseTable potentialMaxBaseTable = new PotentialMaxBaseTable();
			potentialMaxBaseTable.Deserialize(stream);
			// Rows are keyed by the id each one read, and a repeated id throws from Add.
			rows.Add(potentialMaxBaseTable.id, potentialMaxBaseTable);
		}
		return rows;
	}

	public static Dictionary<int, TableBase> Converter(object jsonData)
	{
		if (jsonData == null)
		{
			return null;
		}
		Dictionary<object, object> source = (Dictionary<object, object>)jsonData;
		Dictionary<int, TableBase> rows = new Dictionary<int, TableBase>(source.Count);
		foreach (KeyValuePair<object, object> entry in source)
		{
			// The key and value casts sit outside the try, so a failure there ends the whole
			// conversion instead of skipping one row.
			int rowId = (int)entry.Key;
			Dictionary<object, object> rowParams = (Dictionary<object, object>)entry.Value;
			try
			{
				PotentialMaxBaseTable potentialMaxBaseTable = new PotentialMaxBaseTable();
				potentialMaxBaseTable.id = rowId;
				if (potentialMaxBaseTable.data == null)
				{
					potentialMaxBaseTable.data = new Dictionary<int, PotentialMaxBaseTable.stPotentialMaxBaseParam>(rowParams.Count);
				}
				else
				{
					potentialMaxBaseTable.data.Clear();
				}
				foreach (KeyValuePair<object, object> paramEntry in rowParams)
				{
					int key = (int)paramEntry.Key;
					Dictionary<object, object> paramFields = (Dictionary<object, object>)paramEntry.Value;
					PotentialMaxBaseTable.stPotentialMaxBaseParam value = default(PotentialMaxBaseTable.stPotentialMaxBaseParam);
					// Each parameter object needs a PotentialMax list of integer lists; a missing
					// key or a wrong type throws, and the catch below skips the row.
					List<object> maxLists = (List<object>)paramFields["PotentialMax"];
					value.PotentialMax = new List<List<int>>(maxLists.Count);
					for (int i = 0; i < maxLists.Count; i++)
					{
						List<object> maxListSource = (List<object>)maxLists[i];
						List<int> maxList = new List<int>(maxListSource.Count);
						for (int j = 0; j < maxListSource.Count; j++)
						{
							maxList.Add((int)maxListSource[j]);
						}
						value.PotentialMax.Add(maxList);
					}
					potentialMaxBaseTable.data.Add(key, value);
				}
				rows.Add(rowId, potentialMaxBaseTable);
			}
			catch (Exception ex)
			{
				Log.e("解析 PotentialMaxBaseTable 表格失败：{0}, {1}", new object[]
				{
					rowId,
					ex.StackTrace
				});
			}
		}
		return rows;
	}
}
