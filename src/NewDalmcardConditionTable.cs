/*
 * Holds a begin and end time string per id for the Dalmcard exchange and builds the id-keyed table
 * in one of two ways. Parser reads a binary stream by calling Deserialize once per record.
 * Converter maps decoded key/value data. Serialize writes the fields in the order Deserialize
 * reads them.
 */
using System;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// 运营活动--达尔马卡牌兑换 -- 开启时间配置
/// </summary>
public class NewDalmcardConditionTable : TableBase
{
	public string begin_time;
	public string end_time;
     
	public NewDalmcardConditionTable()
    {
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    public override void Deserialize(Stream stream)
	{
		// The read order id, begin_time, end_time must match Serialize, or every later record in
		// the stream is misread.
		id = ReadInteger(stream);
        begin_time = ReadString(stream);
        end_time = ReadString(stream);
	}

	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;
		WriteInteger(id);
        WriteString(begin_time);
        WriteString(end_time);
	}

    public static Dictionary<int, TableBase> Parser(Stream stream)
    {
        // A record count comes first; for a count of 3, three records follow back to back, and a
        // repeated id makes Dictionary.Add throw.
        int count = ReadVariant(stream);
        Dictionary<int, TableBase> container = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            NewDalmcardConditionTable cell = new NewDalmcardConditionTable();
            cell.Deserialize(stream);
            container.Add(cell.id, cell);
        }
        return container;
    }

    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (null == jsonData)
            return null;
        Dictionary<int, TableBase> result = new Dictionary<int, TableBase>();
        Dictionary<object, object> data = jsonData as Dictionary<object, object>;
        var enumrator = data.GetEnumerator();
        while (enumrator.MoveNext())
        {
            var pair = enumrator.Current;
            NewDalmcardConditionTable bean = new NewDalmcardConditionTable();
            bean.id = (int)pair.Key;
            try
            {
                var attrs = pair.Value as Dictionary<object, object>;
                // The source field is start_time; a missing key or a non-string value is caught
                // below and logged, and that row is left out.
                bean.begin_time = (string)attrs["start_time"];
                bean.end_time = (string)attrs["end_time"];
                result.Add(bean.id, bean);
            }
            catch (Exception e)
            {
                Log.E("DalmaCardOpenTimeTable convert error:{0}:{1}", e.Message, e.StackTrace);
            }
        }
        return result;
    }
}
