/*
 * Loads extra drop schedule records per id, each holding an integer array, an array of integer
 * arrays and an on/off flag. They come either from a binary stream via Parser and Deserialize or
 * from a decoded JSON dictionary via Converter. Serialize writes id, WeekLoopList, DropTimeRange
 * and Enable in the same order Deserialize reads them, so the two methods must change together.
 */
using System.Collections.Generic;
using System.IO;

/// <summary>
/// 额外的掉落时间段，配置生效日期与掉落时间
/// </summary>
public class ExDropTable : TableBase
{
    public ExDropTable()
    {
    }

    /// <summary>
    /// 生效的日期
    /// </summary>
    /// <value>The week loop list.</value>
    public int[] WeekLoopList { get; private set; }

    /// <summary>
    /// 掉落时间段
    /// </summary>
    /// <value>The drop time range.</value>
    public int[][] DropTimeRange { get; private set; }

    /// <summary>
    /// 是否启用
    /// </summary>
    /// <value><c>true</c> if enable; otherwise, <c>false</c>.</value>
    public bool Enable { get; private set; }

    #region implemented abstract members of TableBase

    public override void Dispose()
    {
    }

    public override void Serialize(ref Stream stream)
    {
        this.stream = stream;

        WriteInteger(id);
        WriteIntegerArray(WeekLoopList);
        WriteIntegerArrayArray(DropTimeRange);
        WriteBoolean(Enable);
    }

    public override void Deserialize(Stream stream)
    {
        id = ReadInteger(stream);
        WeekLoopList = ReadIntegerArray(stream);
        DropTimeRange = ReadIntegerArrayArray(stream);
        Enable = ReadBoolean(stream);
    }

    #endregion

	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		// A repeated id in the stream makes Add throw and aborts the whole parse, whereas
		// Converter skips bad entries one at a time.
		int size = ReadVariant(stream);
		Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(size);

		for(int i = 0; i < size; ++i)
		{
			var res = new ExDropTable();
			res.Deserialize(stream);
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
            var id = (int)item.Key;
			var data = (Dictionary<object, object>)item.Value;

			try
			{
				var prop = new ExDropTable();
				prop.id = id;
                prop.WeekLoopList =  TableBase.ConvertIntArray(data["WeekLoopList"]);
                prop.DropTimeRange = TableBase.ConvertTwoDemensionIntArray(data["DropTimeRange"]);
                // Enable is true only when the source value is exactly 1; 0, 2 or any other
                // integer gives false. A non-int value throws, and that id is skipped.
                prop.Enable =  (int)data["Enable"] == 1;
				res.Add(id, prop);
			}
			catch( System.Exception e)
			{
                Log.e("解析 ExDropTable 表格失败：{0}, {1}", id, e.StackTrace);
			}
		}
		return res;
	}
}
