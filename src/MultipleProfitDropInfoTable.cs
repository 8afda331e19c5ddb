/*
 * Serialize and Deserialize mirror each other field for field, so a field added to one must go in
 * at the same place in the other. Parser reads a group count and then that many groups, filing
 * each by its id. Converter builds the same dictionary from already parsed JSON-style dictionaries
 * and lists.
 */
using System.Collections.Generic;
using System.IO;

/// <summary>
/// A multiple-profit drop group ("multiple_profit_drop_info"), keyed by its group id: the entries that
/// LocalPlayerInfoData checks for the current function, week day and hour, and the extra profit they give.
/// Layout: id, variant entry count, then for each entry FunctionID, WeekList, TimeRange, SweepValid, Profit.
/// </summary>
public class MultipleProfitDropInfoTable : TableBase
{
	public stMultipleProfitDropInfoParam[] data;

	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;
		WriteInteger(id);
		// A null data array is written as count 0, so it reads back as an empty array rather than
		// null. A null WeekList likewise comes back as an empty list.
		int count = data == null ? 0 : data.Length;
		WriteVariant(ref this.stream, count);
		for (int i = 0; i < count; i++)
		{
			stMultipleProfitDropInfoParam p = data[i];
			WriteInteger(p.FunctionID);
			WriteIntegerArray(p.WeekList == null ? new int[0] : p.WeekList.ToArray());
			int ranges = p.TimeRange == null ? 0 : p.TimeRange.Count;
			WriteVariant(ref this.stream, ranges);
			for (int j = 0; j < ranges; j++)
			{
				WriteIntegerArray(p.TimeRange[j].ToArray());
			}
			WriteInteger(p.SweepValid);
			WriteFloat(p.Profit);
		}
	}

	public override void Deserialize(Stream stream)
	{
		id = ReadInteger(stream);
		data = new stMultipleProfitDropInfoParam[ReadVariant(stream)];
		for (int i = 0; i < data.Length; i++)
		{
			data[i].FunctionID = ReadInteger(stream);
			data[i].WeekList = new List<int>(ReadIntegerArray(stream));
			// The range count is read first and then each inner int array, matching the order in
			// which Serialize writes them.
			int ranges = ReadVariant(stream);
			data[i].TimeRange = new List<List<int>>(ranges);
			for (int j = 0; j < ranges; j++)
			{
				data[i].TimeRange.Add(new List<int>(ReadIntegerArray(stream)));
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
			// Dictionary.Add throws on a repeated id, so two groups with the same id in one stream
			// stop the parse.
			dict.Add(res.id, res);
		}
		return dict;
	}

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
			// These two casts sit outside the try. A key that is not a boxed int, or a value that
			// is not a list, throws out of Converter instead of being logged.
			var id = (int)item.Key;
			var rows = (List<object>)item.Value;

			// A row that fails to convert drops its whole group, which is logged with its id and
			// stack trace; the other groups are still added.
			try
			{
				var prop = new MultipleProfitDropInfoTable();
				prop.id = id;
				prop.data = new stMultipleProfitDropInfoParam[rows.Count];
				for (int i = 0; i < rows.Count; i++)
				{
					var row = (Dictionary<object, object>)rows[i];
					// The (int) casts need exactly a boxed int, whereas Profit goes through
					// Convert.ToSingle and accepts any numeric value, such as 2 or 1.5.
					prop.data[i].FunctionID = (int)row["FunctionID"];
					prop.data[i].WeekList = IntList(row["WeekList"]);
					prop.data[i].TimeRange = new List<List<int>>();
					foreach (object range in (List<object>)row["TimeRange"])
					{
						prop.data[i].TimeRange.Add(IntList(range));
					}
					prop.data[i].SweepValid = (int)row["SweepValid"];
					prop.data[i].Profit = System.Convert.ToSingle(row["Profit"]);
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

	private static List<int> IntList(object list)
	{
		List<int> res = new List<int>();
		foreach (object o in (List<object>)list)
		{
			// Convert.ToInt32 rounds fractional values to the nearest even integer, so 2.5 becomes
			// 2 and 3.5 becomes 4.
			res.Add(System.Convert.ToInt32(o));
		}
		return res;
	}
}
