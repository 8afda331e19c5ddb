/*
 * Holds rows of a start time and an end time, keyed by id, loaded either from a binary stream or
 * from a nested dictionary. Serialize and Deserialize share the three-integer layout of id,
 * StartTime and EndTime. Parser reads a count followed by that many such rows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
/// <summary>
/// BossBaseConfigTable
/// </summary>
public class BossBaseConfigTable : TableBase
{
	/// <summary>
	/// 幻兽开始时间
	/// </summary>
	public int StartTime {get; set; }
	/// <summary>
	/// 幻兽结束时间
	/// </summary>
	public int EndTime {get; set; }
	[NoToLua]
	public override void Dispose()
	{
	}

	[NoToLua]
	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;
		this.WriteInteger(id);
		this.WriteInteger(StartTime);
		this.WriteInteger(EndTime);
	}

	[NoToLua]
	public override void Deserialize(Stream stream)
	{
		id = ReadInteger(stream);
		StartTime = ReadInteger(stream);
		EndTime = ReadInteger(stream);
	}

	[NoToLua]
	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		int count = ReadVariant(stream);
		var dic = new Dictionary<int, TableBase>(count);
		for (int i = 0; i < count; ++i)
		{
			BossBaseConfigTable element = new BossBaseConfigTable();
			element.Deserialize(stream);
			dic.Add(element.id, element);
		}
		return dic;
	}

	[NoToLua]
	public static Dictionary<int, TableBase> Converter(object jsonData)
	{
		if (jsonData == null)
		{
			return null;
		}
		var dic = (Dictionary<object, object>)jsonData;
		var ret = new Dictionary<int, TableBase>(dic.Count);
		foreach (var item in dic)
		{
			// Each outer key is the row id and must be a boxed int. This cast is outside the try,
			// so a bad key aborts the whole conversion rather than one row.
			int id = (int)item.Key;
			var element = (Dictionary<object, object>)item.Value;
			try
			{
				BossBaseConfigTable data = new BossBaseConfigTable();
				data.id = id;
				// Times arrive as strings and go through int.Parse. A missing key, a value that is
				// not a string, or text that is not numeric throws, and then only this row is
				// logged and skipped.
				string startTime = (string)element["start_time"];
				data.StartTime = int.Parse(startTime);
				string endtime = (string)element["end_time"];
				data.EndTime = int.Parse(endtime);
				Log.d("StartTime " +data.StartTime + " EndTime"+data.EndTime);
				ret.Add(id, data);
			}
			catch (Exception ex)
			{
				Log.e("解析 BossBaseConfigTable 表格失败：{0}, {1}", id, ex.StackTrace);
			}
		}
		return ret;
	}
}
