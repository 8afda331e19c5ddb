/*
 * Loads and saves a table in which each row id maps to an ordered list of strings. Parser reads a
 * row count from a binary stream and calls Deserialize per row. Converter copies each row's list
 * of objects into Scripts. Serialize writes the integer id, a variant count and each string in
 * order, and Deserialize reads them back.
 */
using System;
using System.IO;
using System.Collections.Generic;
public class StoryScriptConfigTable : TableBase
{
	public StoryScriptConfigTable()
	{
	}

	/// <summary>
	/// Strings in source order. The list is null before loading and after Dispose.
	/// </summary>
	public List<string> Scripts
	{
		get;
		private set;
	}

	[NoToLua]
	public override void Dispose()
	{
		if (this.Scripts != null)
		{
			this.Scripts.Clear();
		}
		this.Scripts = null;
	}

	[NoToLua]
	public override void Serialize(ref Stream stream)
	{
		// Set before writing, because the instance WriteInteger and WriteString use this field.
		this.stream = stream;
		this.WriteInteger(this.id);
		// A null list is written as zero strings and reads back as an empty list.
		int count = (this.Scripts != null) ? this.Scripts.Count : 0;
		TableBase.WriteVariant(ref stream, count);
		for (int i = 0; i < count; i++)
		{
			this.WriteString(this.Scripts[i]);
		}
	}

	[NoToLua]
	public override void Deserialize(Stream stream)
	{
		this.id = TableBase.ReadInteger(stream);
		int count = TableBase.ReadVariant(stream);
		// An existing list is reused and cleared, so repeated calls replace its contents.
		if (this.Scripts == null)
		{
			this.Scripts = new System.Collections.Generic.List<string>(count);
		}
		else
		{
			this.Scripts.Clear();
		}
		for (int i = 0; i < count; i++)
		{
			this.Scripts.Add(TableBase.ReadString(stream));
		}
	}

	[NoToLua]
	public static System.Collections.Generic.Dictionary<int, TableBase> Parser(Stream stream)
	{
		int count = TableBase.ReadVariant(stream);
		System.Collections.Generic.Dictionary<int, TableBase> dictionary = new System.Collections.Generic.Dictionary<int, TableBase>(count);
		for (int i = 0; i < count; i++)
		{
			StoryScriptConfigTable storyScriptConfigTable = new StoryScriptConfigTable();
			storyScriptConfigTable.Deserialize(stream);
			dictionary.Add(storyScriptConfigTable.id, storyScriptConfigTable);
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
			// The row key and value casts run before the try, so a wrong type here propagates
			// instead of being logged.
			System.Collections.Generic.List<object> list = (System.Collections.Generic.List<object>)current.Value;
			try
			{
				StoryScriptConfigTable storyScriptConfigTable = new StoryScriptConfigTable();
				storyScriptConfigTable.id = id;
				storyScriptConfigTable.Scripts = new System.Collections.Generic.List<string>(list.Count);
				for (int i = 0; i < list.Count; i++)
				{
					// Each element must be a string or null. Any other type throws
					// InvalidCastException, which passes the row id and stack trace to Log.e and
					// skips the whole row.
					storyScriptConfigTable.Scripts.Add((string)list[i]);
				}
				result.Add(id, storyScriptConfigTable);
			}
			catch (Exception ex)
			{
				Log.e("解析 StoryScriptConfigTable 表格失败：{0}, {1}", new object[]
				{
					id,
					ex.StackTrace
				});
			}
		}
		return result;
	}
}
