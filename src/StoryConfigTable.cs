/*
 * Loads and saves a table whose rows hold six positional parameters: Param0, Param4 and Param5 as
 * integers, and Param1 to Param3 as strings. Parser reads a row count from a binary stream and
 * calls Deserialize per row. Converter reads each row from a list by index 0 to 5. Serialize
 * writes id, Param0, the three strings, then Param4 and Param5, and Deserialize reads them back in
 * that order.
 */
using System;
using System.IO;
using System.Collections.Generic;
public class StoryConfigTable : TableBase
{
	public StoryConfigTable()
	{
	}

	public int Param0
	{
		get;
		private set;
	}

	public string Param1
	{
		get;
		private set;
	}

	public string Param2
	{
		get;
		private set;
	}

	public string Param3
	{
		get;
		private set;
	}

	public int Param4
	{
		get;
		private set;
	}

	public int Param5
	{
		get;
		private set;
	}

	/// <summary>
	/// The row holds no collections to release.
	/// </summary>
	[NoToLua]
	public override void Dispose()
	{
	}

	[NoToLua]
	public override void Serialize(ref Stream stream)
	{
		// Set first, since the instance WriteInteger and WriteString write to this field.
		this.stream = stream;
		this.WriteInteger(this.id);
		this.WriteInteger(this.Param0);
		this.WriteString(this.Param1);
		this.WriteString(this.Param2);
		this.WriteString(this.Param3);
		this.WriteInteger(this.Param4);
		this.WriteInteger(this.Param5);
	}

	[NoToLua]
	public override void Deserialize(Stream stream)
	{
		// The order must stay id, Param0, Param1 to Param3, Param4, Param5 to match Serialize.
		this.id = TableBase.ReadInteger(stream);
		this.Param0 = TableBase.ReadInteger(stream);
		this.Param1 = TableBase.ReadString(stream);
		this.Param2 = TableBase.ReadString(stream);
		this.Param3 = TableBase.ReadString(stream);
		this.Param4 = TableBase.ReadInteger(stream);
		this.Param5 = TableBase.ReadInteger(stream);
	}

	[NoToLua]
	public static System.Collections.Generic.Dictionary<int, TableBase> Parser(Stream stream)
	{
		// The leading count sets how many rows follow. A duplicate id makes Add throw, and this
		// method does not catch it.
		int count = TableBase.ReadVariant(stream);
		System.Collections.Generic.Dictionary<int, TableBase> dictionary = new System.Collections.Generic.Dictionary<int, TableBase>(count);
		for (int i = 0; i < count; i++)
		{
			StoryConfigTable storyConfigTable = new StoryConfigTable();
			storyConfigTable.Deserialize(stream);
			dictionary.Add(storyConfigTable.id, storyConfigTable);
		}
		return dictionary;
	}

	[NoToLua]
	public static System.Collections.Generic.Dictionary<int, TableBase> Converter(object jsonData)
	{
		if (jsonData == null)
		{
			return null;
		}
		System.Collections.Generic.Dictionary<object, object> dictionary = (System.Collections.Generic.Dictionary<object, object>)jsonData;
		System.Collections.Generic.Dictionary<int, TableBase> result = new System.Collections.Generic.Dictionary<int, TableBase>(dictionary.Count);
		foreach (System.Collections.Generic.KeyValuePair<object, object> current in dictionary)
		{
			int id = (int)current.Key;
			// The value cast runs outside the try, so a row value that is not a List<object>
			// throws out of Converter.
			System.Collections.Generic.List<object> list = (System.Collections.Generic.List<object>)current.Value;
			try
			{
				StoryConfigTable storyConfigTable = new StoryConfigTable();
				storyConfigTable.id = id;
				// Fields are taken by position. A list with fewer than six entries throws
				// ArgumentOutOfRangeException, and a wrong element type throws
				// InvalidCastException; either one logs and skips the row. Entries beyond index 5
				// are ignored.
				storyConfigTable.Param0 = (int)list[0];
				storyConfigTable.Param1 = (string)list[1];
				storyConfigTable.Param2 = (string)list[2];
				storyConfigTable.Param3 = (string)list[3];
				storyConfigTable.Param4 = (int)list[4];
				storyConfigTable.Param5 = (int)list[5];
				result.Add(id, storyConfigTable);
			}
			catch (Exception ex)
			{
				Log.e("解析 StoryConfigTable 表格失败：{0}, {1}", new object[]
				{
					id,
					ex.StackTrace
				});
			}
		}
		return result;
	}
}
