/*
 * Holds a single integer, MaxEnterTimes, per id. Serialize writes the id and then that integer,
 * Deserialize reads them in the same order, and Parser reads a variant count of such records.
 * Converter fills each row from its "max_enter_times" entry.
 */
using System;
using System.Collections.Generic;
using System.IO;

// ReSharper disable once CheckNamespace
public class ChallengeGameInfoTable : TableBase
{
    public int MaxEnterTimes { get; private set; }
	public override void Dispose()
	{
	}
	public override void Serialize(ref Stream stream)
	{
	      this.stream = stream;
		this.WriteInteger( this.id );
		this.WriteInteger( this.MaxEnterTimes );
	}
	public override void Deserialize(Stream stream)
	{
		this.id= TableBase.ReadInteger(stream);
		this.MaxEnterTimes= TableBase.ReadInteger(stream);
	}
	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		var count = TableBase.ReadVariant(stream);
		var res = new Dictionary<int, TableBase>(count);
		for (var i = 0; i < count; i++)
		{
			var value = new ChallengeGameInfoTable();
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
			var item = (Dictionary<object, object>)pair.Value;
			try
			{
				var iTable = new ChallengeGameInfoTable();
				iTable.id = key;
				// The value must be a boxed int. A missing key or any other type throws; the error
				// is logged with the key and that id is left out of the result.
				iTable.MaxEnterTimes = (int)item["max_enter_times"];
				
				res.Add(key, iTable);
			}
			catch (Exception ex)
			{
				Log.e("解析 ChallengeGameInfoTable 表格失败：{0}, {1}", key, ex.StackTrace);
			}
		}
		return res;
	}
}
