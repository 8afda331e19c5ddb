using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// A list of random player names; rows are numbered by their position in the source list.
/// </summary>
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
		int num = (this.NameList == null) ? 0 : this.NameList.Count;
		// A null list is written as a zero count and reads back as an empty list.
		TableBase.WriteVariant(ref this.stream, num);
		for (int i = 0; i < num; i++)
		{
			this.WriteString(this.NameList[i]);
		}
	}

	public override void Deserialize(Stream stream)
	{
		this.id = TableBase.ReadInteger(stream);
		int num = TableBase.ReadVariant(stream);
		if (this.NameList == null)
		{
			this.NameList = new List<string>(num);
		}
		else
		{
			this.NameList.Clear();
		}
		for (int i = 0; i < num; i++)
		{
			string item = TableBase.ReadString(stream);
			this.NameList.Add(item);
		}
	}

	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		int num = TableBase.ReadVariant(stream);
		Dictionary<int, TableBase> dictionary = new Dictionary<int, TableBase>(num);
		for (int i = 0; i < num; i++)
		{
			RandNameTable randNameTable = new RandNameTable();
			randNameTable.Deserialize(stream);
			dictionary.Add(randNameTable.id, randNameTable);
		}
		return dictionary;
	}

	public static Dictionary<int, TableBase> Converter(object jsonData)
	{
		if (jsonData == null)
		{
			return null;
		}
		List<object> list = (List<object>)jsonData;
		Dictionary<int, TableBase> dictionary = new Dictionary<int, TableBase>(list.Count);
		for (int i = 0; i < list.Count; i++)
		{
			List<object> list2 = (List<object>)list[i];
			try
			{
				RandNameTable randNameTable = new RandNameTable();
				// The id is the row's position in the source list, so reordering the source
				// renumbers the rows.
				randNameTable.id = i;
				if (randNameTable.NameList == null)
				{
					randNameTable.NameList = new List<string>(list2.Count);
				}
				else
				{
					randNameTable.NameList.Clear();
				}
				for (int j = 0; j < list2.Count; j++)
				{
					randNameTable.NameList.Add((string)list2[j]);
				}
				dictionary.Add(i, randNameTable);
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
		return dictionary;
	}

	/// <summary>
	/// Overwrites each entry with MLManager's string for it, so it should run only once per load.
	/// </summary>
	public override void Translate()
	{
		for (int i = 0; i < this.NameList.Count; i++)
		{
			this.NameList[i] = MLManager.GetString(this.NameList[i]);
		}
	}
}
