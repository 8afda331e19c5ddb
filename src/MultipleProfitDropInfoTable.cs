using System.Collections.Generic;
using System.IO;

/// <summary>
/// Drop info of the multiple-profit events ("multiple_profit_drop_info"), by activity group: the
/// entries LocalPlayerInfoData walks to find the extra profit of a function at the current time.
/// </summary>
public class MultipleProfitDropInfoTable : TableBase
{
	public stMultipleProfitDropInfoParam[] data;

	public MultipleProfitDropInfoTable()
	{
		data = new stMultipleProfitDropInfoParam[0];
	}

	public override void Dispose()
	{
		data = null;
	}

	/// <summary>
	/// Layout: id, variant entry count, then for each entry FunctionID, WeekList, TimeRange,
	/// SweepValid and Profit; Deserialize reads them back in that order.
	/// </summary>
	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;
		WriteInteger(id);
		int count = data == null ? 0 : data.Length;
		WriteVariant(ref stream, count);
		for (int i = 0; i < count; i++)
		{
			WriteInteger(ref stream, data[i].FunctionID);
			WriteIntegerArray(ref stream, data[i].WeekList == null ? new int[0] : data[i].WeekList.ToArray());
			int[][] ranges = new int[data[i].TimeRange == null ? 0 : data[i].TimeRange.Count][];
			for (int j = 0; j < ranges.Length; j++)
			{
				ranges[j] = data[i].TimeRange[j].ToArray();
			}
			WriteIntegerArrayArray(ref stream, ranges);
			WriteInteger(ref stream, data[i].SweepValid);
			WriteFloat(ref stream, data[i].Profit);
		}
	}

	public override void Deserialize(Stream stream)
	{
		id = ReadInteger(stream);
		int count = ReadVariant(stream);
		data = new stMultipleProfitDropInfoParam[count];
		for (int i = 0; i < count; i++)
		{
			data[i].FunctionID = ReadInteger(stream);
			data[i].WeekList = new List<int>(ReadIntegerArray(stream));
			int[][] ranges = ReadIntegerArrayArray(stream);
			data[i].TimeRange = new List<List<int>>(ranges.Length);
			for (int j = 0; j < ranges.Length; j++)
			{
				data[i].TimeRange.Add(new List<int>(ranges[j]));
			}
			data[i].SweepValid = ReadInteger(stream);
			data[i].Profit = ReadFloat(stream);
		}
	}

	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		int size = ReadVariant(stream);
		Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(size);

		for(int i = 0; i < size; ++i)
		{
			var res = new MultipleProfitDropInfoTable();
			res.Deserialize(stream);
			dict.Add(res.id, res);
		}
		return dict;
	}

	/// <summary>
	/// Each id maps to a list of entries; "FunctionID", "WeekList", "TimeRange" and "Profit" are
	/// required, a missing "SweepValid" means 0. A bad entry drops the whole row.
	/// </summary>
	public static Dictionary<int, TableBase> Converter(object jsonData)
	{
		if (jsonData == null)
		{
			return null;
		}

		var dict = (Dictionary<object, object>)jsonData;
		var res = new Dictionary<int, TableBase>(dict.Count);

		foreach(var item in dict)
		{
			var id = (int)item.Key;
			var entries = (List<object>)item.Value;

			try
			{
				var prop = new MultipleProfitDropInfoTable();
				prop.id = id;
				prop.data = new stMultipleProfitDropInfoParam[entries.Count];
				for (int i = 0; i < entries.Count; i++)
				{
					var entry = (Dictionary<object, object>)entries[i];
					prop.data[i].FunctionID = (int)entry["FunctionID"];
					prop.data[i].WeekList = new List<int>(ConvertIntArray(entry["WeekList"]));
					int[][] ranges = ConvertTwoDemensionIntArray(entry["TimeRange"]);
					prop.data[i].TimeRange = new List<List<int>>(ranges.Length);
					for (int j = 0; j < ranges.Length; j++)
					{
						prop.data[i].TimeRange.Add(new List<int>(ranges[j]));
					}
					prop.data[i].SweepValid = entry.ContainsKey("SweepValid") ? (int)entry["SweepValid"] : 0;
					prop.data[i].Profit = System.Convert.ToSingle(entry["Profit"]);
				}
				res.Add(id, prop);
			}
			catch (System.Exception e)
			{
				Log.e("解析 MultipleProfitDropInfoTable 表格失败：{0}, {1}", id, e.StackTrace);
			}
		}
		return res;
	}
}
