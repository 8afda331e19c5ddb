/*
 * Stores rows keyed by id, each pairing a list of health values with a revival time in
 * milliseconds. The binary layout is the id, then a variant count with that many integers for
 * hpRange, then time, and Serialize and Deserialize follow it in the same order. Converter fills
 * rows from nested dictionaries using the keys hp_range and time.
 */
using System;
using System.Collections.Generic;
using System.IO;
/// <summary>
/// BossRebirthTimeTable
/// </summary>
public class BossRebirthTimeTable : TableBase
{
	/// <summary>
	/// 血量万分比
	/// </summary>
	public List<int> hpRange {get; set; }
	/// <summary>
	/// 复活时间,单位:毫秒
	/// </summary>
	public int time {get; set; }

	/// <summary>
	/// Returns -1 when idx is negative, is beyond the list, or the list is null, so that result
	/// cannot be told apart from a stored value of -1.
	/// </summary>
	public int GetHpRange(int idx)
	{
		if (idx < 0 || hpRange == null || (idx >= hpRange.Count))
		{
			return -1;
		}
		return hpRange[idx];
	}

	[NoToLua]
	public override void Dispose()
	{
		if (hpRange != null)
		{
			hpRange.Clear();
			hpRange = null;
		}
	}

	[NoToLua]
	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;
		this.WriteInteger(id);
		// A null list is written as length zero, so it comes back as an empty list.
		int hpRangeLength = hpRange == null ? 0 : hpRange.Count;
		WriteVariant(ref stream, hpRangeLength);
		for (int i = 0; i < hpRangeLength; ++i)
		{
			var item = hpRange[i];
			WriteInteger(ref stream, item);
		}
		this.WriteInteger(time);
	}

	[NoToLua]
	public override void Deserialize(Stream stream)
	{
		id = ReadInteger(stream);
		int hpRangeLength = ReadVariant(stream);
		hpRange = new List<int>(hpRangeLength);
		for (int i = 0; i < hpRangeLength; ++i)
		{
			int item = 0;
			item = ReadInteger(stream);
			hpRange.Add(item);
		}
		time = ReadInteger(stream);
	}

	[NoToLua]
	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		int count = ReadVariant(stream);
		var dic = new Dictionary<int, TableBase>(count);
		for (int i = 0; i < count; ++i)
		{
			BossRebirthTimeTable element = new BossRebirthTimeTable();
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
			// The id cast sits outside the try, so a key that is not an int stops the whole
			// conversion. Failures inside the try drop only that row.
			int id = (int)item.Key;
			var element = (Dictionary<object, object>)item.Value;
			try
			{
				BossRebirthTimeTable data = new BossRebirthTimeTable();
				data.id = id;
				var hpRangeData = (List<object>)element["hp_range"];
				data.hpRange = new List<int>(hpRangeData.Count);
				for (int i = 0; i < hpRangeData.Count; ++i)
				{
					data.hpRange.Add((int)hpRangeData[i]);
				}
				// "time" is read after "hp_range", so a bad hp_range skips the row before time is
				// looked up.
				data.time = (int)element["time"];
				ret.Add(id, data);
			}
			catch (Exception ex)
			{
				Log.e("解析 BossRebirthTimeTable 表格失败：{0}, {1}", id, ex.StackTrace);
			}
		}
		return ret;
	}
}
