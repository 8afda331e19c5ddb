/*
 * Keeps one localizable text per id. In a stream each row is an id followed by a string; in JSON
 * each entry's value is the text itself. Translate swaps Content for the string
 * MLManager.GetString returns for it.
 */
using System;
using System.Collections.Generic;
using System.IO;

// ReSharper disable once CheckNamespace
public class BroadcastTable : TableBase
{
    public string Content { get; private set; }
	public override void Dispose()
	{
	}
	public override void Serialize(ref Stream stream)
	{
	      this.stream = stream;
		this.WriteInteger( this.id );
		this.WriteString( this.Content );
	}
	public override void Deserialize(Stream stream)
	{
		this.id= TableBase.ReadInteger(stream);
		this.Content= TableBase.ReadString(stream);
	}
	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		var count = TableBase.ReadVariant(stream);
		var res = new Dictionary<int, TableBase>(count);
		for (var i = 0; i < count; i++)
		{
			var value = new BroadcastTable();
			value.Deserialize(stream);
			res.Add(value.id, value);
		}
		return res;
	}
	public static Dictionary<int, TableBase> Converter(object jsonData)
	{
		if(jsonData == null)
		{
			return null;
		}

		var jsonObj = (Dictionary<object, object>)jsonData;
		var res = new Dictionary<int, TableBase>(jsonObj.Count);
		foreach (var pair in jsonObj)
		{
			var key = (int)pair.Key;
			try
			{
				var iTable = new BroadcastTable();
				iTable.id = key;
				// The whole value is turned into text with ToString, so a non-string value is
				// stored in its text form. A null value throws, and the row is logged and skipped.
				iTable.Content = pair.Value.ToString();
				
				res.Add(key, iTable);
			}
			catch (Exception ex)
			{
				Log.e("解析 BroadcastTable 表格失败：{0}, {1}", key, ex.StackTrace);
			}
		}
		return res;
	}
     public override void Translate()
    {
        Content = MLManager.GetString(Content);
    }
}
