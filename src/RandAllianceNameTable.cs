/*
 * Keeps per-row lists of name strings that move between a binary stream and parsed data, with an
 * in-place translation pass. Serialize writes the id, a count and each string in the order
 * Deserialize reads them, and Parser reads as many rows as the leading count gives. Converter
 * takes a list of name lists and uses each list's position as the row id, so ids run 0, 1, 2 in
 * input order.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class RandAllianceNameTable : TableBase
{
	public List<string> NameList
	{
		get;
		private set;
	}

	public override void Dispose()
	{
		if (this.NameList != null)
		{
			this.NameList.Clear();
		}
		this.NameList = null;
	}

	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;
		this.WriteInteger(this.id);
		// A null NameList writes a zero count, which is read back as an empty list.
		int count = (this.NameList == null) ? 0 : this.NameList.Count;
		TableBase.WriteVariant(ref this.stream, count);
		for (int i = 0; i < count; i++)
		{
			this.WriteString(this.NameList[i]);
		}
	}

	public override void Deserialize(Stream stream)
	{
		this.id = TableBase.ReadInteger(stream);
		int count = TableBase.ReadVariant(stream);
		if (this.NameList == null)
		{
			this.NameList = new List<string>(count);
		}
		else
		{
			this.NameList.Clear();
		}
		for (int i = 0; i < count; i++)
		{
			string item = TableBase.ReadString(stream);
			this.NameList.Add(item);
		}
	}

	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		int rowCount = TableBase.ReadVariant(stream);
		Dictionary<int, TableBase> rows = new Dictionary<int, TableBase>(rowCount);
		for (int i = 0; i < rowCount; i++)
		{
			RandAllianceNameTable randAllianceNameTable = new RandAllianceNameTable();
			randAllianceNameTable.Deserialize(stream);
			rows.Add(randAllianceNameTable.id, randAllianceNameTable);
		}
		return rows;
	}

	public static Dictionary<int, TableBase> Converter(object jsonData)
	{
		if (jsonData == null)
		{
			return null;
		}
		List<object> source = (List<object>)jsonData;
		Dictionary<int, TableBase> rows = new Dictionary<int, TableBase>(source.Count);
		for (int i = 0; i < source.Count; i++)
		{
			List<object> names = (List<object>)source[i];
			try
			{
				RandAllianceNameTable randAllianceNameTable = new RandAllianceNameTable();
				// The id is the position in the source list, so a row that fails is logged and
				// left out, leaving a gap in the ids.
				randAllianceNameTable.id = i;
				if (randAllianceNameTable.NameList == null)
				{
					randAllianceNameTable.NameList = new List<string>(names.Count);
				}
				else
				{
					randAllianceNameTable.NameList.Clear();
				}
				for (int j = 0; j < names.Count; j++)
				{
					randAllianceNameTable.NameList.Add((string)names[j]);
				}
				rows.Add(i, randAllianceNameTable);
			}
			catch (Exception ex)
			{
				Log.e("解析 RandAllianceNameTable 表格失败：{0}, {1}", new object[]
				{
					i,
					ex.StackTrace
				});
			}
		}
		return rows;
	}

	/// <summary>
	/// Replaces each name with what MLManager.GetString returns for it; NameList must already be
	/// set.
	/// </summary>
	public override void Translate()
	{
		for (int i = 0; i < this.NameList.Count; i++)
		{
			this.NameList[i] = MLManager.GetString(this.NameList[i]);
		}
	}
}
