/*
 * Stores, per row, a list of name strings that can be read from a binary stream, built from parsed
 * data, written back, and translated in place. The binary layout is id, string count, then the
 * strings, and Serialize and Deserialize must keep that order so Parser can walk rows back to
 * back. Converter expects a list of string lists and numbers rows by their index.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class RandNameTable : TableBase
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
		// An existing list is cleared and reused rather than replaced.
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
			RandNameTable randNameTable = new RandNameTable();
			randNameTable.Deserialize(stream);
			rows.Add(randNameTable.id, randNameTable);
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
			// This cast sits outside the try, so a non-list entry stops the conversion. A
			// non-string name throws inside and drops only that row; for example, if entry 2
			// fails, rows 0, 1 and 3 are still returned.
			List<object> names = (List<object>)source[i];
			try
			{
				RandNameTable randNameTable = new RandNameTable();
				randNameTable.id = i;
				if (randNameTable.NameList == null)
				{
					randNameTable.NameList = new List<string>(names.Count);
				}
				else
				{
					randNameTable.NameList.Clear();
				}
				for (int j = 0; j < names.Count; j++)
				{
					randNameTable.NameList.Add((string)names[j]);
				}
				rows.Add(i, randNameTable);
			}
			catch (Exception ex)
			{
				Log.e("解析 RandNameTable 表格失败：{0}, {1}", new object[]
				{
					i,
					ex.StackTrace
				});
			}
		}
		return rows;
	}

	public override void Translate()
	{
		for (int i = 0; i < this.NameList.Count; i++)
		{
			this.NameList[i] = MLManager.GetString(this.NameList[i]);
		}
	}
}
