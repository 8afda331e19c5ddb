using System.Collections.Generic;
using System.IO;

/// <summary>
/// Drop info of the multiple-profit events ("multiple_profit_drop_info"): the same rows as
/// ExDropInfoTable, one stDropInfo per SceneType.
/// </summary>
public class MultipleProfitDropInfoTable : ExDropInfoTable
{
	public static new Dictionary<int, TableBase> Parser(Stream stream)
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

	public static new Dictionary<int, TableBase> Converter(object jsonData)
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
			var data = (List<object>)item.Value;

			try
			{
				var prop = new MultipleProfitDropInfoTable();
				prop.id = id;
				prop.data = new Dictionary<int, stDropInfo>();
				for (int i = 0; i < data.Count; i++)
				{
					var data2 = data[i] as Dictionary<object, object>;
					stDropInfo dropInfo = new stDropInfo();
					dropInfo.Parse(data2);
					prop.data.Add((int)data2["SceneType"], dropInfo);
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
